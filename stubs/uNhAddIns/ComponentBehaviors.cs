// Stand-in for uNhAddIns.ComponentBehaviors.Castle: container-made entities become Castle class proxies with
// INotifyPropertyChanged, IDataErrorInfo and IEditableObject behaviours.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Castle.Core;
using Castle.DynamicProxy;
using Castle.MicroKernel;
using Castle.MicroKernel.ComponentActivator;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.ModelBuilder;
using Castle.MicroKernel.Registration;
using uNhAddIns.ComponentBehaviors.Castle.ProxyFactory;
using uNhAddIns.NHibernateTypeResolver;

namespace uNhAddIns.ComponentBehaviors.Castle
{
    /// <summary>Moves or drops the PropertyChanged handlers that belong to one subscriber.</summary>
    public interface IHandlers
    {
        /// <summary>Takes over from other the handlers whose (real) target is target.</summary>
        void Add(IHandlers other, object target);
        void Remove(object target);
    }

    /// <summary>Implemented by handler helpers so a handler can be traced to its subscriber.</summary>
    public interface IRealTarget
    {
        object RealTarget { get; }
    }

    /// <summary>
    /// Validation behind IDataErrorInfo on the proxies: (entity, propertyName) gives the error text,
    /// null/empty when valid; propertyName is null for IDataErrorInfo.Error (whole entity).
    /// The domain plugs its validation in here.
    /// </summary>
    public static class DataErrorInfoBehavior
    {
        public static Func<object, string, string> Validate;
    }

    internal class BehaviorInterceptor : global::Castle.DynamicProxy.IInterceptor
    {
        private readonly bool notify;
        private PropertyChangedEventHandler propertyChanged;
        private List<KeyValuePair<PropertyInfo, object>> snapshot;

        public BehaviorInterceptor(bool notify)
        {
            this.notify = notify;
        }

        public void Intercept(IInvocation invocation)
        {
            var method = invocation.Method;
            var args = invocation.Arguments;
            var proxy = invocation.Proxy;
            if (Implements(method, typeof(INotifyPropertyChanged)))
            {
                if (method.Name.StartsWith("add_"))
                    propertyChanged += (PropertyChangedEventHandler)args[0];
                else
                    propertyChanged -= (PropertyChangedEventHandler)args[0];
            }
            else if (Implements(method, typeof(IHandlers)))
            {
                if (method.Name == "Add")
                {
                    foreach (var handler in Of(args[0]).Take(args[1]))
                        propertyChanged += (PropertyChangedEventHandler)handler;
                }
                else
                {
                    Take(args[0]);
                }
            }
            else if (Implements(method, typeof(IDataErrorInfo)))
            {
                var validate = DataErrorInfoBehavior.Validate;
                invocation.ReturnValue = validate == null ? null : validate(proxy, args.Length == 1 ? (string)args[0] : null);
            }
            else if (Implements(method, typeof(IEditableObject)))
            {
                Edit(proxy, method.Name);
            }
            else
            {
                invocation.Proceed();
                if (notify && method.IsSpecialName && method.Name.StartsWith("set_") && args.Length == 1)
                    propertyChanged?.Invoke(proxy, new PropertyChangedEventArgs(method.Name.Substring(4)));
            }
        }

        /// <summary>The interface member, or the entity's own (virtual) implementation of it.</summary>
        private static bool Implements(MethodInfo method, Type contract)
        {
            if (method.DeclaringType == contract)
                return true;
            if (!contract.IsAssignableFrom(method.DeclaringType) || method.DeclaringType.IsInterface)
                return false;
            return method.DeclaringType.GetInterfaceMap(contract).TargetMethods.Contains(method);
        }

        private static BehaviorInterceptor Of(object proxy)
        {
            return ((IProxyTargetAccessor)proxy).GetInterceptors().OfType<BehaviorInterceptor>().First();
        }

        /// <summary>Removes and returns the handlers whose target (or IRealTarget.RealTarget) is target.</summary>
        private Delegate[] Take(object target)
        {
            if (propertyChanged == null)
                return new Delegate[0];
            var taken = propertyChanged.GetInvocationList()
                .Where(d => d.Target == target || (d.Target is IRealTarget && ((IRealTarget)d.Target).RealTarget == target))
                .ToArray();
            foreach (var handler in taken)
                propertyChanged -= (PropertyChangedEventHandler)handler;
            return taken;
        }

        private void Edit(object proxy, string operation)
        {
            if (operation == "BeginEdit")
            {
                if (snapshot != null)
                    return;
                snapshot = ProxyUtil.GetUnproxiedType(proxy).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                    .Select(p => new KeyValuePair<PropertyInfo, object>(p, p.GetValue(proxy, null)))
                    .ToList();
                return;
            }
            var saved = snapshot;
            snapshot = null;
            if (operation != "CancelEdit" || saved == null)
                return;
            foreach (var pair in saved)
            {
                if (!Equals(pair.Key.GetValue(proxy, null), pair.Value))
                    pair.Key.SetValue(proxy, pair.Value, null);
            }
        }
    }

    /// <summary>
    /// Builds a class proxy carrying the registered behaviours, or a plain instance while the
    /// thread's CreateProxyOptions.NoProxies is set.
    /// </summary>
    public class BehaviorsActivator : DefaultComponentActivator
    {
        internal const string Key = "uNhAddIns.behaviors";
        private static readonly ProxyGenerator Generator = new ProxyGenerator();

        public BehaviorsActivator(ComponentModel model, IKernelInternal kernel, ComponentInstanceDelegate onCreation, ComponentInstanceDelegate onDestruction)
            : base(model, kernel, onCreation, onDestruction)
        {
        }

        protected override object CreateInstance(CreationContext context, ConstructorCandidate constructor, object[] arguments)
        {
            if (Kernel.HasComponent(typeof(CreateProxyOptions)) && Kernel.Resolve<CreateProxyOptions>().NoProxies)
                return base.CreateInstance(context, constructor, arguments);
            var interfaces = (ICollection<Type>)Model.ExtendedProperties[Key];
            return Generator.CreateClassProxy(Model.Implementation, interfaces.ToArray(), ProxyGenerationOptions.Default, arguments,
                new BehaviorInterceptor(interfaces.Contains(typeof(INotifyPropertyChanged))));
        }
    }
}

namespace uNhAddIns.ComponentBehaviors.Castle.Configuration
{
    /// <summary>Registration hook of the behaviours; the registration extensions below do the work.</summary>
    public class ComponentBehaviorsFacility : AbstractFacility
    {
        protected override void Init()
        {
        }
    }

    public static class ComponentRegistrationExtensions
    {
        public static ComponentRegistration<T> NhibernateEntity<T>(this ComponentRegistration<T> registration) where T : class
        {
            return registration.AddBehavior(typeof(IWellKnownProxy));
        }

        public static ComponentRegistration<T> AddDataErrorInfoBehavior<T>(this ComponentRegistration<T> registration) where T : class
        {
            return registration.AddBehavior(typeof(IDataErrorInfo));
        }

        public static ComponentRegistration<T> AddEditableBehavior<T>(this ComponentRegistration<T> registration) where T : class
        {
            return registration.AddBehavior(typeof(IEditableObject));
        }

        /// <summary>INotifyPropertyChanged raised after every property setter, plus IHandlers.</summary>
        public static ComponentRegistration<T> AddNotificableBehavior<T>(this ComponentRegistration<T> registration) where T : class
        {
            return registration.AddBehavior(typeof(INotifyPropertyChanged)).AddBehavior(typeof(IHandlers));
        }

        private static ComponentRegistration<T> AddBehavior<T>(this ComponentRegistration<T> registration, Type behavior) where T : class
        {
            return registration.Activator<BehaviorsActivator>().AddDescriptor(new BehaviorDescriptor(behavior));
        }

        private class BehaviorDescriptor : IComponentModelDescriptor
        {
            private readonly Type behavior;

            public BehaviorDescriptor(Type behavior)
            {
                this.behavior = behavior;
            }

            public void BuildComponentModel(IKernel kernel, ComponentModel model)
            {
                var behaviors = model.ExtendedProperties[BehaviorsActivator.Key] as HashSet<Type>;
                if (behaviors == null)
                    model.ExtendedProperties[BehaviorsActivator.Key] = behaviors = new HashSet<Type>();
                behaviors.Add(behavior);
            }

            public void ConfigureComponentModel(IKernel kernel, ComponentModel model)
            {
            }
        }
    }
}

namespace uNhAddIns.WPF.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace uNhAddIns.SessionEasier
{
    internal static class NamespaceMarker
    {
    }
}
