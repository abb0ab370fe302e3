using System;
using NHibernate.Validator.Constraints;
using NHibernate.Validator.Engine;

namespace Revisal.Entities
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RequiredAttribute : NotNullAttribute
    {
        /// <summary>
        /// A value passes only if it is a DateTime other than DateTime.MinValue; any other non-null
        /// type fails.
        /// </summary>
        public override bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            if (value == null) return false;
            return ((value is DateTime) && ((DateTime)value != DateTime.MinValue));
        }
    }
}
