/*
 * Data carried by a correction to a contract that is currently in force. The contract is located
 * by CNP, contract number and contract date. Every nullable field left null means "leave
 * unchanged", and Sporuri lists bonuses to add or delete.
 */
namespace Revisal.Entities
{
    using System;
    using System.Collections.Generic;
    using uNhAddIns.Entities;

    public class CorectieContract : ContractCommand
    {
        public string Cnp { get; set; }
        public string NrContract { get; set; }
        public DateTime DataContract { get; set; }
        public int? Cor { get; set; }
        public int? Salariu { get; set; }
        public TipContract? TipContract { get; set; }
        public TipDurata? DurataContract { get; set; }
        public DateTime? DataIncheiereActivitate { get; set; }
        public TipNorma? TipNorma { get; set; }
        public NormaTimpMunca? DurataTipMunca { get; set; }
        public RepartizareIntervalTimp? TipIntervalRepartizare { get; set; }
        public double? TimpMuncaOre { get; set; }
        public List<SporExcel> Sporuri { get; set; }

        /// <summary>
        /// Human-readable identifier for messages, built from the three lookup keys; the date is
        /// formatted with the current culture's short date pattern.
        /// </summary>
        public override string Id
        {
            get { return string.Format("contract in vigoare pentru salariatul cu CNP/alt identificator {0}, numar contract {1}, data contract {2}", Cnp, NrContract, DataContract.ToShortDateString()); }
        }
    }
}
