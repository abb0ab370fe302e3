/*
 * Base class for fluent NHibernate Validator definitions. The constructor registers a whole-entity
 * check that forwards to the virtual IsValid. Subclasses override IsValid and report errors
 * through AddInvalid.
 */
using System;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Context;
using NHibernate.Validator.Cfg.Loquacious;
using NHibernate.Validator.Engine;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
    public abstract class ValidationDefEx<TEntity> : ValidationDef<TEntity> where TEntity : Entity
    {
        public ICurrentSessionContext CurrentSessionContext { get; set; }

        public ValidationDefEx()
        {
            // Registering the private wrapper in the constructor still reaches the subclass's
            // IsValid override through virtual dispatch at validation time.
            ValidateInstance.By(IsValidBase);
        }

        /// <summary>
        /// Resolved on every access. CurrentSessionContext must be assigned before Session is read.
        /// </summary>
        protected ISession Session { get { return CurrentSessionContext.CurrentSession(); } }

        private bool IsValidBase(TEntity entity, IConstraintValidatorContext context)
        {
            return IsValid(entity, context);
        }

        public virtual bool IsValid(TEntity entity, IConstraintValidatorContext context)
        {
            return true;
        }

        public void AddInvalid<TProperty>(IConstraintValidatorContext context, string message, Expression<Func<TEntity,TProperty>> property)
        {
            context.AddInvalid<TEntity, TProperty>(message, property);
        }
    }
}
