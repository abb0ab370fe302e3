using NHibernate.Validator.Constraints;
using System.Runtime.Serialization;

namespace Revisal.Entities
{
    /// <summary>
    /// Entitatea de baza pentru orice clasa care suporta audit
    /// </summary>
    public abstract class AuditEntity : AuditableEntity
    {
        /// <summary>
        /// Cached so the hash stays fixed after first use, even if AuditId is assigned later on
        /// save.
        /// </summary>
        private int? requestedHashCode;

        /// <summary>
        /// Cheia primara a entitatii audit (nu exista proprietate de cheie 
        /// primara in clasa parinte <see cref="AuditableEntity"/>, deoarece 
        /// pentru clasele BusinessEntity tipul cheii primare este diferit de tipul 
        /// cheii primare a auditului)
        /// </summary>
        [IgnoreDataMember]
        public virtual int AuditId { get; set; }

        /// <summary>
        /// Returneaza cheia tabelului audit (cheia entitatii parinte).
        /// Necesara pentru ca este nevoie intr-un loc sa putem obtine cheile tuturor
        /// entitatilor audit ale unui parinte.
        /// </summary>
        /// <returns>Cheia entitatii audit</returns>
        public override object GetId()
        {
            return AuditId;
        }

        /// <summary>
        /// An unsaved entity (AuditId 0) uses the object hash. The first value computed is kept for
        /// the object's lifetime.
        /// </summary>
        public override int GetHashCode()
        {
            if (!requestedHashCode.HasValue)
                requestedHashCode = AuditId == 0 ? base.GetHashCode() : AuditId;
            return requestedHashCode.Value;
        }

        /// <summary>
        /// Only reference equality, so two instances with the same AuditId are not equal. This
        /// stays consistent with the cached hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }
    }
}
