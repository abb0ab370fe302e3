/*
 * NHibernate Validator attributes that check identifier strings on properties or fields through
 * the Validari checks. CifAttribute accepts null or empty and otherwise requires a valid CIF.
 * CifOrCnpAttribute also accepts a CNP with a correct checksum when the CIF check fails.
 * CnpAttribute requires a CNP's format and birth date but not its checksum.
 */
using System;
using NHibernate.Validator.Engine;

namespace Revisal.Entities
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class CifAttribute : Attribute, IRuleArgs, IValidator
    {
        public CifAttribute()
        {
            Message = "{validator.cif}";
        }

        #region Implementation of IRuleArgs

        public string Message { get; set; }

        #endregion

        #region Implementation of IValidator

        public bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            // The cast assumes a string member; a null value stays null and is accepted by the
            // empty check below.
            var stringValue = (string) value;

            if (Utils.IsNullOrEmpty(stringValue))
            {
                return true;
            }

            return Validari.VerificaCIF(stringValue);
        }

        #endregion
    }





    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class CifOrCnpAttribute : CifAttribute, IValidator
    {
        #region Overrides of CifAttribute

        /// <summary>
        /// This method hides the base one with new rather than overriding it; re-listing IValidator
        /// in the class declaration makes interface calls reach it.
        /// </summary>
        public new bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            if (base.IsValid(value, constraintValidatorContext))
            {
                return true;
            }
            // Reached only for a non-empty value that fails the CIF check: it needs 13 digits
            // without a leading zero and a matching check digit, and does not check the birth
            // date.
            var cnpIsValid = Validari.VerificaCNPSumaControlFaraDataNastere((string) value);

            if(cnpIsValid)
            {
                return true;
            }

            return false;
        }

        #endregion
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class CnpAttribute : Attribute, IRuleArgs, IValidator
    {
        public CnpAttribute()
        {
            Message = "{validator.cnp}";
        }

        #region Implementation of IRuleArgs

        public string Message { get; set; }

        #endregion



        #region Implementation of IValidator

        public bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            var stringValue = (string) value;

            // Unlike the CIF check, null or empty fails here. Digits 2–7 must parse as a yyMMdd
            // date, and the check digit is ignored.
            if (!Validari.VerificaCNPFaraSumaControl(stringValue))
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
