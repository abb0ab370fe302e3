// Stand-in for NHibernate.Validator's constraint attributes (the library is not served here); written from Revisal.Entities' callers.
using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using NHibernate.Validator.Engine;

namespace NHibernate.Validator.Constraints
{
    public abstract class ConstraintAttribute : Attribute, IRuleArgs, IValidator
    {
        protected ConstraintAttribute(string message) { Message = message; }

        public string Message { get; set; }

        public abstract bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext);
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NotNullAttribute : ConstraintAttribute
    {
        public NotNullAttribute() : base("{validator.notNull}") { }

        public override bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            return value != null;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NotNullNotEmptyAttribute : ConstraintAttribute
    {
        public NotNullNotEmptyAttribute() : base("{validator.notNullNotEmpty}") { }

        public override bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            if (value is string s) return s.Length > 0;
            if (value is IEnumerable e) return e.GetEnumerator().MoveNext();
            return value != null;
        }
    }

    /// <summary>Cascades validation into the referenced object or each element of the collection.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ValidAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DigitsAttribute : ConstraintAttribute
    {
        public DigitsAttribute(int integerDigits) : this(integerDigits, 0) { }

        public DigitsAttribute(int integerDigits, int fractionalDigits) : base("{validator.digits}")
        {
            this.integerDigits = integerDigits;
            this.fractionalDigits = fractionalDigits;
        }

        private readonly int integerDigits, fractionalDigits;

        public override bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            string text;
            if (value == null || "".Equals(value)) return true;
            if (value is string s)
            {
                if (!decimal.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _)) return false;
                text = s;
            }
            else
            {
                try { text = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture); }
                catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException) { return false; }
                if (text.Contains(".")) text = text.TrimEnd('0').TrimEnd('.');
            }
            text = text.TrimStart('-', '+');
            var dot = text.IndexOf('.');
            var integer = dot < 0 ? text.Length : dot;
            var fraction = dot < 0 ? 0 : text.Length - dot - 1;
            return integer <= integerDigits && fraction <= fractionalDigits;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class MinAttribute : ConstraintAttribute
    {
        public MinAttribute() : base("{validator.min}") { }

        public override bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            if (value == null) return true;
            try { return Convert.ToDecimal(value, CultureInfo.InvariantCulture) >= 0; }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException) { return false; }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class EmailAttribute : ConstraintAttribute
    {
        private static readonly Regex email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public EmailAttribute() : base("{validator.email}") { }

        public override bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            var s = value as string;
            return string.IsNullOrEmpty(s) || email.IsMatch(s);
        }
    }
}
