/*
 * Wraps one source Angajator row for migration. LoadInformation translates this wrapper through
 * the translator chosen by EntityName. LoadChildren lazily yields one AutoMappedSalariat per
 * employee row found for this Id, each starting with Success false and pointing back through
 * OldParentId. LoadAuditData yields AutoMappedAngajatorAudit wrappers from the history rows in the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Revisal.Entities;
using Draverix.Revisal.Migration.EntityTranslators;

namespace Draverix.Revisal.Migration
{
    public class AutoMappedAngajator : AutoMappedAuditableEntity, IParentEntity
    {
        public Angajator AngajatorEntity
        {
            get { return (Angajator)Entity; }
            set { Entity = value; }
        }

        public string Folder { get; set; }

        public AutoMappedAngajator()
        {
            EntityName = EntityNames.Angajator;
        }

        /// <summary>
        /// Any exception from translation leaves Entity null instead of propagating, so callers
        /// must check Entity before using it.
        /// </summary>
        public override void LoadInformation()
        {
            try
            {
                var entity = Translate<Angajator>(this);

                Entity = entity;
            }
            catch (Exception)
            {
                Entity = null;
            }
        }

        /// <summary>
        /// As an iterator, the query and the timing trace run only when enumeration starts, and
        /// again on each re-enumeration; a null row array yields nothing.
        /// </summary>
        public IEnumerable<AutoMappedAuditableEntity> LoadChildren()
        {

            Stopwatch st = new Stopwatch();
            st.Start();
            Revisal206.TblAngajatiRow[] rows = Revisal206DataService.FindAngajatiByAngajatorId(Id);
            st.Stop();
            Trace.WriteLine(string.Format("-------------------{0} for LoadAngajatiByAngajatorId", st.ElapsedMilliseconds));
            if (rows != null)
            {
                foreach (Revisal206.TblAngajatiRow row in rows)
                {
                    yield return new AutoMappedSalariat
                    {
                        OldParentId = Id,
                        Id = row.AngajatID,
                        Success = false,
                        SourceRow = row
                    };
                    
                }
            }
        }

        private IEnumerable<AutoMappedAuditEntity> LoadAuditData()
        {
            Revisal206.TblAngajatoriHistoryRow[] rows = Revisal206DataService.FindAngajatoriHistoryByAngajatorId(Id);
            if (rows != null)
            {
                foreach (Revisal206.TblAngajatoriHistoryRow row in rows)
                {
                    yield return new AutoMappedAngajatorAudit
                    {
                        Id = row.AngajatorHistoryID
                    };
                }
            }
        }

        /// <summary>
        /// Hides the inherited IEnumerable Children, so code typed as AutoMappedAuditableEntity
        /// reads the base property, which is a separate value.
        /// </summary>
        public List<AutoMappedAuditableEntity> Children { get; set; }
    }
}
