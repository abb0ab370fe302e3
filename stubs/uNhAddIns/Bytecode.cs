// Stand-in for the uNhAddIns bytecode/proxy plumbing: NHibernate creates registered entities through the Windsor container.
using System;
using Castle.Windsor;
using NHibernate.Bytecode;
using NHibernate.Bytecode.Lightweight;
using NHibernate.Properties;
using NHibernate.Type;

namespace uNhAddIns.CastleAdapters.EnhancedBytecodeProvider
{
    /// <summary>
    /// NHibernate 5 builds entities and components through the reflection optimizer's
    /// InstantiationOptimizer (Environment.UseReflectionOptimizer must stay true); this one resolves
    /// types registered in the container and builds the rest with their default constructor.
    /// </summary>
    public class EnhancedBytecode : AbstractBytecodeProvider
    {
        private readonly IWindsorContainer container;

        public EnhancedBytecode(IWindsorContainer container)
        {
            this.container = container;
        }

        public void SetProxyFactoryFactory(Type type)
        {
            proxyFactoryFactory = type;
        }

        public override IReflectionOptimizer GetReflectionOptimizer(Type clazz, IGetter[] getters, ISetter[] setters)
        {
            return new ContainerReflectionOptimizer(container, clazz, getters, setters);
        }

        private class ContainerReflectionOptimizer : ReflectionOptimizer
        {
            private readonly IWindsorContainer container;

            public ContainerReflectionOptimizer(IWindsorContainer container, Type mappedType, IGetter[] getters, ISetter[] setters)
                : base(mappedType, getters, setters, null, null)
            {
                this.container = container;
            }

            public override object CreateInstance()
            {
                return container.Kernel.HasComponent(mappedType) ? container.Resolve(mappedType) : base.CreateInstance();
            }
        }
    }
}

namespace uNhAddIns.ComponentBehaviors.Castle.ProxyFactory
{
    /// <summary>NHibernate's own lazy-loading proxies.</summary>
    public class ComponentProxyFactoryFactory : StaticProxyFactoryFactory
    {
    }

    /// <summary>Per-thread switch: while NoProxies is true the container builds plain entities.</summary>
    public class CreateProxyOptions
    {
        public bool NoProxies { get; set; }
    }
}

namespace uNhAddIns.WPF.Collections
{
    public class WpfCollectionTypeFactory : DefaultCollectionTypeFactory
    {
    }
}
