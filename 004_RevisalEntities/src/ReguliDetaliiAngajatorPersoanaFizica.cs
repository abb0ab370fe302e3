/*
 * Validates a natural-person employer's details. Each failure is added to the NHibernate Validator
 * context against a field, and the shared valid flag is cleared instead of stopping at the first
 * failure. IsValid runs one of two organization checks, chosen by legal form, then always runs the
 * citizenship and identity-document checks. Both of those read the EnableBackwardCompatibility app
 * setting, which relaxes rules for UK nationals whose legal form is PFA, IF or IPF. No check ever
 * sets valid back to true.
 */
using System;
using System.Linq;
using NHibernate.Validator.Engine;
using System.Configuration;

namespace Revisal.Entities
{
    public class ReguliDetaliiAngajatorPersoanaFizica : Validari<DetaliiAngajatorPersoanaFizica>
    {
        public override void IsValid(DetaliiAngajatorPersoanaFizica detalii, IConstraintValidatorContext context, ref bool valid)
        {
            if (detalii.FormaJuridicaPF == FormaJuridicaPF.ProfesieSpeciala)
            {
                ProfesieSpeciala(detalii, context, ref valid);
            }
            else
            {
                ProfesieNormala(detalii, context, ref valid);
            }

            Cetatenie(detalii, context, ref valid);

            ActIdentitate(detalii, context, ref valid);
        }

        private static void Cetatenie(DetaliiAngajatorPersoanaFizica detalii, IConstraintValidatorContext context, ref bool valid)
        {
            // True only when the key exists and its value parses as true. bool.Parse throws if the
            // value is present but is not "true" or "false".
            bool backwardCompatibility = ConfigurationManager.AppSettings.AllKeys.Any(k => k == "EnableBackwardCompatibility") && bool.Parse(ConfigurationManager.AppSettings["EnableBackwardCompatibility"]);

            if (detalii.Nationalitate != null)
            {
                // The citizenship membership check is skipped only when all three conditions hold:
                // UK nationality, a legal form of PFA, IF or IPF, and the flag on. For example, UK
                // with PFA and the flag off still runs the check.
                if (!detalii.Nationalitate.EsteMareaBritanie ||
                (detalii.FormaJuridicaPF != FormaJuridicaPF.PFA && detalii.FormaJuridicaPF != FormaJuridicaPF.IF && detalii.FormaJuridicaPF != FormaJuridicaPF.IPF) ||
                !backwardCompatibility)
                {
                    if (!detalii.GetCetatenii().Contains(detalii.Nationalitate.Cetatenie))
                    {
                        AddInvalid(context, "{validator.incorrectField}", n => n.Nationalitate.Cetatenie);
                        valid = false;
                    }
                }


                // With the flag off, a UK national with PFA, IF or IPF is rejected on
                // Nationalitate itself. With the flag on, that combination passes both blocks in
                // this method.
                if (!backwardCompatibility)
                {
                    if (detalii.Nationalitate.EsteMareaBritanie && (detalii.FormaJuridicaPF == FormaJuridicaPF.PFA || detalii.FormaJuridicaPF == FormaJuridicaPF.IF || detalii.FormaJuridicaPF == FormaJuridicaPF.IPF))
                    {
                        AddInvalid(context, "{validator.Angajator.FormaJuridicaInvalidaUK}", n => n.Nationalitate);
                        valid = false;
                    }
                }
            }
        }

        private static void ActIdentitate(DetaliiAngajatorPersoanaFizica detalii, IConstraintValidatorContext context, ref bool valid)
        {
            bool backwardCompatibility = ConfigurationManager.AppSettings.AllKeys.Any(k => k == "EnableBackwardCompatibility") && bool.Parse(ConfigurationManager.AppSettings["EnableBackwardCompatibility"]);

            // The chosen document type must equal the one GetActIdentitatePF derives from the
            // details. A mismatch is an error, except for UK with PFA, IF or IPF under backward
            // compatibility, which returns without error and without any Cnp checks.
            if (detalii.GetActIdentitatePF() != detalii.ActIdentitatePF)
            {
                if (detalii.Nationalitate != null && detalii.Nationalitate.EsteMareaBritanie)
                {
                    if (detalii.FormaJuridicaPF == FormaJuridicaPF.PFA || detalii.FormaJuridicaPF == FormaJuridicaPF.IF || detalii.FormaJuridicaPF == FormaJuridicaPF.IPF)
                    {
                        if (backwardCompatibility)
                            return;
                    }
                }

                AddInvalid(context, "{validator.incorrectField}", n => n.ActIdentitatePF);
                valid = false;
                // Returning here means the Cnp checks below run only when the document type
                // matches.
                return;
            }

            if (detalii.ActIdentitatePF == ActIdentitatePF.CnpFaraSumaControlDeVerificat)
            {
                if (!Validari.VerificaCNPFaraSumaControl(detalii.Cnp))
                {
                    AddInvalid(context, "{validator.incorrectField}", n => n.Cnp);
                    valid = false;
                    return;
                }
            }
            else if (detalii.ActIdentitatePF == ActIdentitatePF.CnpCif)
            {
                // For CnpCif, the value is accepted if it passes either the checksum-free CNP test
                // or the CIF test; only failing both is an error.
                if (!Validari.VerificaCNPFaraSumaControl(detalii.Cnp) && !Validari.VerificaCIF(detalii.Cnp))
                {
                    AddInvalid(context, "{validator.incorrectField}", n => n.Cnp);
                    valid = false;
                }
            }
        }

        /// <summary>
        /// Special professions must supply FormaOrganizarePF and must leave DomeniuActivitate
        /// empty. Both conditions are checked, so both errors can be reported together.
        /// </summary>
        private static void ProfesieSpeciala(DetaliiAngajatorPersoanaFizica detalii, IConstraintValidatorContext context, ref bool valid)
        {
            if (!detalii.FormaOrganizarePF.HasValue)
            {
                AddInvalid(context, "{validator.notNull}", n => n.FormaOrganizarePF);
                valid = false;
            }

            if (detalii.DomeniuActivitate != null)
            {
                AddInvalid(context, "{validator.ShouldBeMissing}", n => n.DomeniuActivitate);
                valid = false;
            }
        }

        /// <summary>
        /// For every non-special form, FormaOrganizarePF must be absent.
        /// </summary>
        private static void ProfesieNormala(DetaliiAngajatorPersoanaFizica detalii, IConstraintValidatorContext context, ref bool valid)
        {
            if (detalii.FormaOrganizarePF.HasValue)
            {
                AddInvalid(context, "{validator.ShouldBeMissing}", n => n.FormaOrganizarePF);
                valid = false;
            }

            // Alta must leave DomeniuActivitate empty, while every other non-special form must
            // supply it.
            if (detalii.FormaJuridicaPF != FormaJuridicaPF.Alta)
            {
                if (detalii.DomeniuActivitate == null)
                {
                    AddInvalid(context, "{validator.notNull}", n => n.DomeniuActivitate);
                    valid = false;
                }
            }
            else
            {
                if (detalii.DomeniuActivitate != null)
                {
                    AddInvalid(context, "{validator.ShouldBeMissing}", n => n.DomeniuActivitate);
                    valid = false;
                }
            }
        }
    }
}
