/*
 * Wraps a Revisal206 contract row as a migratable Contract that is a child of a Salariat.
 * AutoMappedParentsContract adds a second parent, an audit id. LoadInformation translates the
 * source row into Entity. A bulk saver then uses GetParentType and ParentId to load the parent and
 * SetParent to attach it before saving. LoadAuditData turns the contract's history rows into audit
 * wrappers.
 */
using Revisal.Entities;
using System;
using System.Collections.Generic;
using Draverix.Revisal.Migration.EntityTranslators;

namespace Draverix.Revisal.Migration
{
    public class AutoMappedContract : AutoMappedAuditableEntity, IChildEntity
    {

        public AutoMappedContract()
        {
            EntityName = EntityNames.Contract;
        }

        /// <summary>
        /// OldParentId keeps the source-side parent id, separate from the Guid ParentId of the
        /// migrated Salariat.
        /// </summary>
        public AutoMappedContract(int oldParentId) : this()
        {
            OldParentId = oldParentId;
        }

        /// <summary>
        /// Only a leader's contract (AutoMappedParentsContract) keeps the second parent.
        /// </summary>
        public virtual void SetParentForLeaders(int parentAuditId)
        {
        }

        public Contract ContractEntity
        {
            get
            {
                return (Contract)Entity;
            }
            set
            {
                Entity = value;
            }
        }

        public int OldParentId { get; set; }


        /// <summary>
        /// Reads the Id of the Salariat already attached to the translated Contract, so Entity must
        /// be a Contract whose Salariat is set, or this throws.
        /// </summary>
        public Guid ParentId
        {
            get
            {
                return ContractEntity.Salariat.Id;
            }
        }

        /// <summary>
        /// Entity must already be translated, so LoadInformation has to succeed first; a parent
        /// that is not a Salariat fails the cast.
        /// </summary>
        public void SetParent(AuditableEntity parent)
        {
            if (Entity == null)
            {
                throw new InvalidOperationException("Entity is null");
            }
            ContractEntity.Salariat = (Salariat)parent;
        }

        public Type GetParentType()
        {
            return typeof(Salariat);
        }

        public override void LoadInformation()
        {

            // Any translation failure is swallowed and leaves Entity null, which makes a later
            // SetParent throw.
            try
            {
                Entity = this.Translate<Contract>(this);
            }
            catch (Exception)
            {
                Entity = null;
            }
        }

        /// <summary>
        /// A lazy iterator: it queries the history table only when enumerated, and yields nothing
        /// when the lookup returns null for zero rows.
        /// </summary>
        private IEnumerable<AutoMappedAuditEntity> LoadAuditData()
        {

            Revisal206.TblContracteHistoryRow[] contracteHistory = Revisal206DataService.FindContracteHistoryByContractId(Id);
            if (contracteHistory != null)
            {
                foreach (Revisal206.TblContracteHistoryRow contractAudit in contracteHistory)
                {
                    var audit = new AutoMappedContractAudit() { Id = contractAudit.ContractHistoryID, SourceRow = contractAudit };
                    yield return (AutoMappedAuditEntity)audit;
                }
            }
            
        }
    }

    /// <summary>
    /// A contract listed in ContracteConduceri: besides its employee it has a second parent, the
    /// employee's audit record.
    /// </summary>
    public class AutoMappedParentsContract : AutoMappedContract
    {
        public AutoMappedParentsContract(int oldParentId) : base(oldParentId)
        {
        }

        /// <summary>
        /// Only SetParentForLeaders assigns this; it stays 0 until then.
        /// </summary>
        public int ParentAuditId { get; private set; }

        public override void SetParentForLeaders(int parentAuditId)
        {
            ParentAuditId = parentAuditId;
        }
    }
}
