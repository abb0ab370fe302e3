// Stand-in for NHibernate.Validator's engine (the library is not served here); written from Revisal.Entities' callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using NHibernate.Validator.Cfg.Loquacious;
using NHibernate.Validator.Constraints;

namespace NHibernate.Validator.Engine
{
    public interface IRuleArgs
    {
        string Message { get; set; }
    }

    public interface IValidator
    {
        bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext);
    }

    public interface IConstraintValidatorContext
    {
        void DisableDefaultError();
        void AddInvalid(string message, string property);
        void AddInvalid<TEntity, TProperty>(string message, Expression<Func<TEntity, TProperty>> property);
    }

    public class InvalidValue
    {
        public string Message { get; set; }
        public string PropertyName { get; set; }
        public object Entity { get; set; }
    }

    internal class ConstraintValidatorContext : IConstraintValidatorContext
    {
        public bool DefaultDisabled;
        public readonly List<KeyValuePair<string, string>> Invalid = new List<KeyValuePair<string, string>>();

        public void DisableDefaultError() { DefaultDisabled = true; }

        public void AddInvalid(string message, string property)
        {
            Invalid.Add(new KeyValuePair<string, string>(message, property));
        }

        public void AddInvalid<TEntity, TProperty>(string message, Expression<Func<TEntity, TProperty>> property)
        {
            var body = property.Body is UnaryExpression u ? u.Operand : property.Body;
            AddInvalid(message, (body as MemberExpression)?.Member.Name);
        }
    }

    /// <summary>Validates property constraints (IValidator attributes, [Valid] cascade) and the registered ValidationDef instance rules.</summary>
    public class ValidatorEngine
    {
        private class Prop { public PropertyInfo Info; public Attribute[] Validators; public bool Cascade; }

        private class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        private readonly List<IValidationDefinition> defs = new List<IValidationDefinition>();
        private readonly Dictionary<Type, List<Prop>> props = new Dictionary<Type, List<Prop>>();

        /// <summary>Text for a message key (without braces); null keeps "{key}".</summary>
        public Func<string, string> MessageInterpolator { get; set; }
        /// <summary>Real class of an entity (e.g. behind a Castle proxy).</summary>
        public Func<object, Type> EntityTypeResolver { get; set; } = o => o.GetType();
        /// <summary>False for uninitialised lazy references/collections, which [Valid] then skips.</summary>
        public Func<object, bool> IsInitialized { get; set; } = o => true;

        public void AddDef(IValidationDefinition validationDef)
        {
            defs.Add(validationDef);
        }

        public IList<InvalidValue> Validate(object entity)
        {
            var result = new List<InvalidValue>();
            if (entity != null)
                Validate(entity, result, new HashSet<object>(new RefComparer()));
            return result;
        }

        public IList<InvalidValue> ValidatePropertyValue(object entity, string propertyName)
        {
            var result = new List<InvalidValue>();
            foreach (var p in Props(EntityTypeResolver(entity)).Where(p => p.Info.Name == propertyName))
                ValidateProperty(entity, p, result);
            return result;
        }

        private void Validate(object entity, List<InvalidValue> result, HashSet<object> seen)
        {
            if (!seen.Add(entity)) return;
            var type = EntityTypeResolver(entity);
            foreach (var p in Props(type))
            {
                var value = ValidateProperty(entity, p, result);
                if (!p.Cascade || value == null || !IsInitialized(value)) continue;
                if (value is IEnumerable items && !(value is string))
                {
                    foreach (var item in items)
                        if (item != null && IsInitialized(item))
                            Validate(item, result, seen);
                }
                else
                    Validate(value, result, seen);
            }
            foreach (var def in defs.Where(d => d.EntityType.IsAssignableFrom(type)))
                foreach (var rule in def.InstanceRules)
                {
                    var ctx = new ConstraintValidatorContext();
                    if (!rule(entity, ctx))
                        Collect(ctx, "{validator." + def.EntityType.Name + "}", null, entity, result);
                }
        }

        private object ValidateProperty(object entity, Prop p, List<InvalidValue> result)
        {
            var value = p.Info.GetValue(entity, null);
            foreach (var attribute in p.Validators)
            {
                var ctx = new ConstraintValidatorContext();
                if (!((IValidator)attribute).IsValid(value, ctx))
                    Collect(ctx, ((IRuleArgs)attribute).Message, p.Info.Name, entity, result);
            }
            return value;
        }

        private void Collect(ConstraintValidatorContext ctx, string defaultMessage, string property, object entity, List<InvalidValue> result)
        {
            var entries = ctx.Invalid.ToList();
            if (!ctx.DefaultDisabled)
                entries.Insert(0, new KeyValuePair<string, string>(defaultMessage, property));
            foreach (var e in entries)
                result.Add(new InvalidValue
                {
                    Message = Interpolate(e.Key),
                    PropertyName = e.Value,
                    Entity = entity
                });
        }

        private string Interpolate(string message)
        {
            if (message == null || MessageInterpolator == null) return message;
            return Regex.Replace(message, @"\{([^{}]+)\}", m => MessageInterpolator(m.Groups[1].Value) ?? m.Value);
        }

        private List<Prop> Props(Type type)
        {
            if (props.TryGetValue(type, out var list)) return list;
            list = new List<Prop>();
            foreach (var info in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!info.CanRead || info.GetIndexParameters().Length > 0) continue;
                var attributes = Attribute.GetCustomAttributes(info, true);
                var p = new Prop
                {
                    Info = info,
                    Validators = attributes.Where(a => a is IValidator && a is IRuleArgs).ToArray(),
                    Cascade = attributes.OfType<ValidAttribute>().Any()
                };
                if (p.Validators.Length > 0 || p.Cascade) list.Add(p);
            }
            return props[type] = list;
        }
    }
}
