/*
 * Command that modifies an existing contract. Cnp, NrContract and DataContract identify the
 * contract, and they are the same three keys that ContractCommandHandler.Cauta takes. The nullable
 * members carry the new values, and Sporuri lists allowance operations as SporExcel rows. Id
 * describes the target contract in a readable message.
 */
using System;
using System.Runtime.Serialization;

namespace Revisal.Entities
{
    public class ModificaContract : ContractCommand
    {
        public string Cnp { get; set; }

        public string NrContract { get; set; }

        public DateTime DataContract { get; set; }

        public Int32? Cor { get; set; }

        public Int32? Salariu { get; set; }

        public TipContract? TipContract { get; set; }

        public TipDurata? DurataContract { get; set; }

        public DateTime? DataIncheiereActivitate { get; set; }

        public TipNorma? TipNorma { get; set; }

        public NormaTimpMunca? DurataTipMunca { get; set; }

        public RepartizareIntervalTimp? TipIntervalRepartizare { get; set; }

        public Double? TimpMuncaOre { get; set; }


        public override string Id
        {
            // ToShortDateString formats the date with the current culture, so the text depends on
            // the thread's culture.
            get { return String.Format("contract activ pentru salariatul cu CNP/alt identificator {0}, numar contract {1}, data contract {2}", Cnp, NrContract, DataContract.ToShortDateString()); }
        }

        public System.Collections.Generic.List<SporExcel> Sporuri { get; set; }
    }

    /// <summary>
    /// A single allowance row. IsProcent and Valoare are nullable, so a row can leave either unset.
    /// </summary>
    public struct SporExcel
    {
        public TipOperatieSpor TipOperatieSpor { get; set; }
        public String TipSpor { get; set; }
        public bool? IsProcent { get; set; }
        public double? Valoare { get; set; }
    }
}
