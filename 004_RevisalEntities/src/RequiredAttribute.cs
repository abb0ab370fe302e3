using System;
using NHibernate.Validator.Constraints;
using NHibernate.Validator.Engine;

namespace Revisal.Entities
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RequiredAttribute : NotNullAttribute
    {
        /// <summary>
        /// A value passes if it is non-null and, when it is a DateTime, other than DateTime.MinValue;
        /// any other non-null type passes.
        /// </summary>
        public override bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            if (value == null) return false;
            return (!(value is DateTime) || ((DateTime)value != DateTime.MinValue));
        }
    }
}
