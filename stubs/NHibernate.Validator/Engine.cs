// Stand-in for NHibernate.Validator's engine interfaces (the library is not served here); written from Revisal.Entities' callers.
using System;
using System.Linq.Expressions;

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
}
