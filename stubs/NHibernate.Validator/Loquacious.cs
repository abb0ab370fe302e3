// Stand-in for NHibernate.Validator's loquacious configuration (the library is not served here); written from Revisal.Entities' callers.
using System;
using System.Collections.Generic;
using NHibernate.Validator.Engine;

namespace NHibernate.Validator.Cfg.Loquacious
{
    /// <summary>What ValidatorEngine.AddDef reads from a ValidationDef.</summary>
    public interface IValidationDefinition
    {
        Type EntityType { get; }
        IEnumerable<Func<object, IConstraintValidatorContext, bool>> InstanceRules { get; }
    }

    public class InstanceConstraints<T> where T : class
    {
        internal readonly List<Func<object, IConstraintValidatorContext, bool>> Rules = new List<Func<object, IConstraintValidatorContext, bool>>();

        public void By(Func<T, IConstraintValidatorContext, bool> rule)
        {
            Rules.Add((entity, context) => rule((T)entity, context));
        }
    }

    /// <summary>
    /// Only instance rules exist here; NHibernate.Validator's ValidationDef also offers Define for
    /// property constraints.
    /// </summary>
    public class ValidationDef<T> : IValidationDefinition where T : class
    {
        private readonly InstanceConstraints<T> instance = new InstanceConstraints<T>();

        protected InstanceConstraints<T> ValidateInstance { get { return instance; } }

        Type IValidationDefinition.EntityType { get { return typeof(T); } }

        IEnumerable<Func<object, IConstraintValidatorContext, bool>> IValidationDefinition.InstanceRules { get { return instance.Rules; } }
    }
}
