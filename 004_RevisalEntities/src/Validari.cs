/*
 * Base class for entity validation definitions in NHibernate Validator's loquacious API. The
 * constructor registers EntryPoint as the whole-instance check. EntryPoint runs the general rules,
 * and for entities that already exist it also turns off the default error and runs the Revisal
 * rules. Subclasses override IsValid and IsValidRevisal and report problems through AddInvalid,
 * clearing the shared valid flag.
 */
using System;
using System.Linq.Expressions;
using NHibernate.Validator.Cfg.Loquacious;
using NHibernate.Validator.Engine;
using Castle.Windsor;
using NHibernate.Context;
using NHibernate;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
    public abstract class Validari<TEntity> : ValidationDef<TEntity>, IValidationDefEx where TEntity : Entity
    {
		/// <summary>
		/// Assigned from outside. Session reads it, so it must be set before any rule uses Session.
		/// </summary>
		public ICurrentSessionContext CurrentSessionContext { get; set; }

        public IWindsorContainer Container { get; set; }

        public Validari()
        {
            ValidateInstance.By(EntryPoint);
        }

        protected ISession Session
        {
            get
            {
                return CurrentSessionContext.CurrentSession();
            }
        }

        public T Resolve<T>()
        {
            return Container.Resolve<T>();
        }

        /// <summary>
        /// By default, the Revisal rules apply only to entities that already exist.
        /// </summary>
        protected virtual bool IsRevisal(TEntity entity)
        {
            return entity.Exists;
        }

        public bool EntryPoint(TEntity entity, IConstraintValidatorContext context)
        {
            bool valid = true;
            IsValid(entity, context, ref valid);
            if (!IsRevisal(entity))
                return valid;
            // Turned off only on the Revisal path, so new entities keep the default error.
            context.DisableDefaultError();
            IsValidRevisal(entity, context, ref valid);
            return valid;
        }

        public virtual void IsValid(TEntity entity, IConstraintValidatorContext context, ref bool valid)
        {
        }

        public virtual void IsValidRevisal(TEntity entity, IConstraintValidatorContext context, ref bool valid)
        {
        }

        /// <summary>
        /// Hides the inherited member of the same name and forwards the message and the property
        /// expression to the context.
        /// </summary>
        new public static void AddInvalid<TProperty> (IConstraintValidatorContext context, string message, Expression<Func<TEntity, TProperty>> property)
        {
            context.AddInvalid(message, property);
        }
    }
}
