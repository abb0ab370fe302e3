// Stand-in for uNhAddIns.NHibernateTypeResolver: lets NHibernate see the real entity class behind a Castle proxy.
using System;
using Castle.DynamicProxy;
using NHibernate;
using NHibernate.Cache;
using NHibernate.Cfg;
using NHibernate.Engine;
using NHibernate.Mapping;
using NHibernate.Persister.Entity;
using NHibernate.Proxy;

namespace uNhAddIns.NHibernateTypeResolver
{
    /// <summary>Marker of the container-made proxies, whose real class is known.</summary>
    public interface IWellKnownProxy
    {
    }

    public static class NHVTypeInspector
    {
        /// <summary>The mapped class behind a Castle or an NHibernate proxy.</summary>
        public static Type GetEntityType(object entity)
        {
            var nhProxy = entity as INHibernateProxy;
            if (nhProxy != null)
                return nhProxy.HibernateLazyInitializer.PersistentClass;
            return ProxyUtil.GetUnproxiedType(entity);
        }
    }

    /// <summary>Names Castle proxies after the class they extend.</summary>
    [Serializable]
    public class EntityNameInterceptor : EmptyInterceptor
    {
        public override string GetEntityName(object entity)
        {
            return ProxyUtil.IsProxy(entity) ? ProxyUtil.GetUnproxiedType(entity).FullName : null;
        }

        public override bool? IsTransient(object entity)
        {
            return entity is Entities.Entity e && !e.Exists ? true : (bool?)null;
        }

        public override bool OnLoad(object entity, object id, object[] state, string[] propertyNames, NHibernate.Type.IType[] types)
        {
            return MarkPersisted(entity);
        }

        public override bool OnSave(object entity, object id, object[] state, string[] propertyNames, NHibernate.Type.IType[] types)
        {
            return MarkPersisted(entity);
        }

        private static bool MarkPersisted(object entity)
        {
            if (entity is Entities.Entity e)
                Entities.Entity.MarkPersisted(e);
            return false;
        }
    }

    public static class ConfigurationExtension
    {
        /// <summary>
        /// Joined-subclass hierarchies get a persister that resolves a Castle proxy to the persister of
        /// its real subclass (stock NHibernate looks the proxy class up and falls back to the base).
        /// Call after the mappings are added.
        /// </summary>
        public static Configuration RegisterEntityNameResolver(this Configuration config)
        {
            foreach (PersistentClass persistentClass in config.ClassMappings)
            {
                if (persistentClass is RootClass && persistentClass.EntityPersisterClass == typeof(JoinedSubclassEntityPersister))
                    persistentClass.EntityPersisterClass = typeof(ProxyAwareJoinedSubclassPersister);
            }
            return config;
        }
    }

    public class ProxyAwareJoinedSubclassPersister : JoinedSubclassEntityPersister, IEntityPersister
    {
        public ProxyAwareJoinedSubclassPersister(PersistentClass persistentClass, ICacheConcurrencyStrategy cache, ISessionFactoryImplementor factory, IMapping mapping)
            : base(persistentClass, cache, factory, mapping)
        {
        }

        IEntityPersister IEntityPersister.GetSubclassEntityPersister(object instance, ISessionFactoryImplementor factory)
        {
            if (!ProxyUtil.IsProxy(instance))
                return GetSubclassEntityPersister(instance, factory);
            var entityName = ProxyUtil.GetUnproxiedType(instance).FullName;
            return entityName != EntityName && IsSubclassEntityName(entityName) ? factory.GetEntityPersister(entityName) : this;
        }
    }
}
