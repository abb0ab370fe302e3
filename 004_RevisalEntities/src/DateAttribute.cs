/*
 * Rejects DateTime values outside Utils.MinDateValue to Utils.MaxDateValue, with both bounds
 * allowed. Null and values of any other type pass, so this attribute only limits the range.
 */
using System;
using NHibernate.Validator.Engine;

namespace Revisal.Entities
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DateAttribute : Attribute, IRuleArgs, IValidator
    {
        public DateAttribute()
        {
            Message = "{validator.incorrectField}";
        }

        #region Implementation of IRuleArgs

        public string Message { get; set; }

        #endregion


     
		#region Implementation of IValidator

        public bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
		{
			if (value is DateTime)
			{
			    var dt = (DateTime) value;
			    if (dt.CompareTo(Utils.MinDateValue) < 0 || ((DateTime)value).CompareTo(Utils.MaxDateValue) > 0)
			    {
			        return false;
			    }
			}

		    return true;
		}

		#endregion
    }
}
