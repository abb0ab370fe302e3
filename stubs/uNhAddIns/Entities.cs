// Stand-in for uNhAddIns.Entities: the entity base classes (Guid key, identity equality).
using System;
using uNhAddIns.NHibernateTypeResolver;

namespace uNhAddIns.Entities
{
    /// <summary>
    /// Generic base; DataContractSerializer names it AbstractEntityOfguid in the
    /// uNhAddIns.Entities namespace, which the XML schema customisation relies on.
    /// Id is its only public read/write member, so it is the only element it adds to the XML.
    /// </summary>
    public abstract class AbstractEntity<TId>
    {
        public virtual TId Id { get; set; }

        public virtual object GetId()
        {
            return Id;
        }
    }

    public abstract class Entity : AbstractEntity<Guid>
    {
        /// <summary>
        /// Loaded from or saved to the database (set by EntityNameInterceptor); an entity read from an
        /// XML file keeps its Id but is new to the database.
        /// </summary>
        public virtual bool Exists
        {
            get { return persisted; }
        }

        private bool persisted;

        internal static void MarkPersisted(Entity entity)
        {
            entity.persisted = true;
        }

        /// <summary>
        /// Persisted entities are equal by Id within one class hierarchy (proxies included);
        /// unsaved ones only to themselves.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            var other = obj as Entity;
            if (other == null || !Exists || Id != other.Id)
                return false;
            var thisType = NHVTypeInspector.GetEntityType(this);
            var otherType = NHVTypeInspector.GetEntityType(other);
            return thisType.IsAssignableFrom(otherType) || otherType.IsAssignableFrom(thisType);
        }

        public override int GetHashCode()
        {
            return Exists ? Id.GetHashCode() : base.GetHashCode();
        }
    }
}
