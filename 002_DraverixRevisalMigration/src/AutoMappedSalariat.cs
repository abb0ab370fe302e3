/*
 * Wraps a Salariat entity translated from a source row, with its Angajator as parent and its
 * contracts as children. LoadInformation translates the wrapper itself, then enumerates
 * LoadChildren, loading each contract before adding it to Children. Any exception on that path
 * sets Entity to null. ParentId reads through SalariatEntity, so it only works once a Salariat
 * with an Angajator is in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Revisal.Entities;
using Revisal.Entities.Nomenclature;
using Draverix.Revisal.Migration.Translators;
using Contract = Revisal.Entities.Contract;

namespace Draverix.Revisal.Migration
{
    public class AutoMappedSalariat : AutoMappedAuditableEntity, IChildEntity, IParentEntity
    {
        public AutoMappedSalariat()
        {
            EntityName = EntityNames.Salariat;
        }

        public int OldParentId { get; set; }

        public int AuditId { get; set; }

        public Salariat SalariatEntity
        {
            get
            {
                // Yields null both when Entity is null and when it holds some other type, so
                // callers must check before dereferencing.
                if(Entity is Salariat)
                    return (Salariat)Entity;
                else
                    return null;
            }
            set
            {
                Entity = value;
            }
        }

        public Guid ParentId
        {
            get
            {
                // Dereferences both SalariatEntity and its Angajator, so both must be non-null,
                // for example after a successful LoadInformation and SetParent.
                return SalariatEntity.Angajator.Id;
            }
        }

        public void SetParent(AuditableEntity parent)
        {
            if (this.Entity == null)
                throw new InvalidOperationException("Entity is null");

            // The cast throws InvalidCastException unless parent is an Angajator, the type
            // GetParentType reports.
            this.SalariatEntity.Angajator = (Angajator)parent;
        }

        public Type GetParentType()
        {
            return typeof(Angajator);
        }

        public override void LoadInformation()
        {
            try
            {
                Entity = this.Translate<Salariat>(this);
                // An existing list is reused, so contracts are appended to whatever it already
                // holds.
                if (Children == null)
                {
                    Children = new List<AutoMappedAuditableEntity>();
                }
                foreach (AutoMappedContract subcontract in LoadChildren())
                {
                    subcontract.LoadInformation();
                    Children.Add(subcontract);
                }
            }
            catch (Exception)
            {
                // Contracts added before the failure stay in Children even though Entity is
                // cleared.
                Entity = null;
            }
        }

        public IEnumerable<AutoMappedAuditableEntity> LoadChildren()
        {
            // A null lookup is treated as empty, and rows with ContractIncetat equal to 1 are
            // skipped. The final OrderBy sets start date as the sort key. LINQ to Objects sorts
            // stably, so contracts with the same start date keep the descending ContractID order:
            // IDs 5 and 7 on one date come out 7 then 5. Unparseable dates become
            // default(DateTime) and sort first.
            foreach (var row in (Revisal206DataService.FindContracteByAngajatId(this.Id) ?? new Revisal206.TblContracteRow[0]).Where(row=> row.ContractIncetat!=1).OrderByDescending(row=>row.ContractID).OrderBy(row => row.ContractDataInceput.ToDateTimeMultiFormat()))
            {
                var contractLeaders = Revisal206DataService.FindConduceriByContractId(row.ContractID);

                //daca exista un contract care are in ContracteConduceri tot are doi parinti
                AutoMappedContract contract = null;
                // Contracts that have leader rows get the two-parent wrapper, and all others get
                // the plain one.
                if (contractLeaders != null && contractLeaders.Any())
                    contract = new AutoMappedParentsContract(this.Id);
                else
                    contract = new AutoMappedContract(this.Id);
                contract.Id = row.ContractID;
                contract.SourceRow = row;
                contract.SetParentForLeaders(this.AuditId);

                // Enumeration is lazy, so the leader lookup for each contract runs only as the
                // caller iterates.
                yield return contract;
            }
        }

        private IEnumerable<AutoMappedAuditEntity> LoadAuditData()
        {
            // A null history lookup yields nothing, and each history row becomes an audit wrapper
            // that carries only its id.
            var contracts = Revisal206DataService.FindAngajatiHistoryByAngajatId(this.Id);

            if (contracts != null)
                foreach (var row in contracts)
                {
                    yield return new AutoMappedSalariatAudit {Id = row.AngajatHistoryID};   
                }



        }

        public List<AutoMappedAuditableEntity> Children { get; set; }
    }
}
