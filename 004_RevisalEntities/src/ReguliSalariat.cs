/*
 * Business validation rules for an employee (Salariat), attached to NHibernate Validator through
 * the Validari base. IsValid runs every check in turn against the same context. Each failing check
 * adds a message tied to a property and clears the shared valid flag, so all failures are reported
 * instead of stopping at the first. The checks cover home country and locality, CNP format,
 * identity document type, nationality versus stateless status, foreign-worker authorisation data
 * and duplicate contracts on unsaved employees.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Validator.Constraints;
using NHibernate.Validator.Cfg.Loquacious;
using NHibernate.Validator.Engine;
using Castle.Windsor;
using NHibernate.Context;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
    internal class ReguliSalariat : Validari<Salariat>
    {
        public override void IsValid(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {
            Romania(salariat, context, ref valid);
            Cnp(salariat, context, ref valid);
            TipActIdentitate(salariat, context, ref valid);
            NationalitateSauApatrid(salariat, context, ref valid);
            // Exactly one of the two foreign-detail checks runs. Employees who need foreign
            // details go to SalariatNonUE, and the others must have none.
            if (salariat.TrebuieDetaliiSalariatStrain())
                SalariatNonUE(salariat, context, ref valid);
            else
                SalariatUE(salariat, context, ref valid);
            ContracteDuplicat(salariat, context, ref valid);
        }

        private static void TipActIdentitate(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {
            // The allowed document types are computed by the employee itself.
            if (!salariat.GetTipuriActIdentitateValidari().Contains(salariat.TipActIdentitate))
            {
                AddInvalid(context, "{validator.incorrectField}", n => n.TipActIdentitate);
                valid = false;
            }
        }


        private static void Cnp(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {
            // A comma in the CNP is rejected unless the employee is struck off (Radiat) or the CNP
            // is empty.
            if (!salariat.Radiat && !Utils.IsNullOrEmpty(salariat.Cnp) && salariat.Cnp.Contains(','))
            {
                AddInvalid(context, "{validator.Salariat.CnpCuVirgula}", n => n.Cnp);
                valid = false;
            }

            // This format check skips the checksum digit and runs only when the employee allows
            // CNP validation.
            if (salariat.CanValidateCnp() && !Validari.VerificaCNPFaraSumaControl(salariat.Cnp))
            {
                AddInvalid(context, "{validator.incorrectField}", n => n.Cnp);
                valid = false;
            }
        }

        private static void ContracteDuplicat(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {
            // Runs only for employees not yet saved that have at least two contracts. Contracts
            // sharing both number and date count as duplicates, e.g. two contracts numbered 12
            // with the same date.
            if ((!salariat.Exists) && (salariat.Contracte.Count > 1))
            {
                bool duplicat = salariat.Contracte
                    .GroupBy(c => new { NrContract = c.NumarContract, DataContract = c.DataContract })
                    .Any(g => g.Count() > 1);
                if (duplicat)
                {
                    AddInvalid(context, "{validator.Contract.BusinessContracteDuplicat}", s => s.Contracte);
                    valid = false;
                }
            }
        }

        private static void SalariatUE(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {            
			// Employees who do not need foreign details must have none. The error is pinned on the
			// authorisation type.
			if (salariat.DetaliiSalariatStrain != null)
            {
                AddInvalid(context, "{validator.ShouldBeMissing}", n => n.DetaliiSalariatStrain.TipAutorizatie);
                valid = false;
			}
        }

        private static void SalariatNonUE(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {            
			// Missing details are tolerated for a British national only when no contract is in
			// force, or when the EnableBackwardCompatibility app setting exists and parses as
			// true.
			if (salariat.DetaliiSalariatStrain == null)
				if ((salariat.Nationalitate != null) && salariat.Nationalitate.EsteMareaBritanie && (salariat.Contracte != null) && salariat.Contracte.Any())
				{
					// Verificare contracte in vigoare                
					if (!salariat.Contracte.Any(c => Contracte.EsteInVigoare(c)))
					{
						return;
					}
					// bool.Parse throws if the setting exists with a value other than true or
					// false.
					if (salariat.Contracte.Any(c => Contracte.EsteInVigoare(c)))
					{
						if ((ConfigurationManager.AppSettings.AllKeys.Any(k => k == "EnableBackwardCompatibility")) && bool.Parse(ConfigurationManager.AppSettings["EnableBackwardCompatibility"]))
							return;                    
						AddInvalid(context, "{validator.notNull}", n => n.DetaliiSalariatStrain.TipAutorizatie);
						valid = false;
					}
				}
				else
            {
                // Any other employee without the details fails, including a British national with
                // no contracts or with a null contract list.
                AddInvalid(context, "{validator.notNull}", n => n.DetaliiSalariatStrain.TipAutorizatie);
                valid = false;
            }
            else
            {
                // With details present, each authorisation date is required only when the
                // authorisation type calls for it.
                if (salariat.DetaliiSalariatStrain.TrebuieDataSfarsitAutorizatie()
                    && salariat.DetaliiSalariatStrain.DataSfarsitAutorizatie == null)
                {
                    AddInvalid(context, "{validator.notNull}", n => n.DetaliiSalariatStrain.DataSfarsitAutorizatie);
                    valid = false;
                }

                if (salariat.DetaliiSalariatStrain.TrebuieDataInceputAutorizatie() && salariat.DetaliiSalariatStrain.DataInceputAutorizatie == null)
                {
                    AddInvalid(context, "{validator.notNull}", n => n.DetaliiSalariatStrain.DataInceputAutorizatie);
                    valid = false;
                }

                // When both dates apply, the end date must be strictly after the start date. Equal
                // dates fail.
                if (salariat.DetaliiSalariatStrain.TrebuieDataInceputAutorizatie()
                    && salariat.DetaliiSalariatStrain.DataInceputAutorizatie != null
                    && salariat.DetaliiSalariatStrain.SePoateCompletaDataSfarsitAutorizatie()
                    && salariat.DetaliiSalariatStrain.DataSfarsitAutorizatie != null
                    && salariat.DetaliiSalariatStrain.DataSfarsitAutorizatie <= salariat.DetaliiSalariatStrain.DataInceputAutorizatie)
                {
                    AddInvalid(context, "{validator.DateAutorizatieIncorecte}", n => n.DetaliiSalariatStrain.DataSfarsitAutorizatie);
                    valid = false;
                }

                AutorizatiiInvalidate(salariat, context, ref valid);
            }
        }

        private static void AutorizatiiInvalidate(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {
            if (salariat.DetaliiSalariatStrain == null)
                return;

            // Sports and nominal authorisations are rejected while any contract is in force.
            TipAutorizatie[] autorizatii = new TipAutorizatie[] { TipAutorizatie.Sportivi, TipAutorizatie.Nominala };

            if (salariat.Contracte.Any(x => Contracte.EsteInVigoare(x))
                && autorizatii.Contains(salariat.DetaliiSalariatStrain.TipAutorizatie))
            {
                AddInvalid(context, "{validator.Salariat.AutorizatiiInvalidate}", n => n.DetaliiSalariatStrain.DataSfarsitAutorizatie);
                valid = false;
            }   
        }

        /// <summary>
        /// When Romania is the home country, a locality is required. Any other home country is
        /// refused when the employee is judged to live in Romania.
        /// </summary>
        private void Romania(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {
            if (salariat.TaraDomiciliu.EsteRomania)
            {
                if (salariat.Localitate == null)
                {
                    AddInvalid(context, "{validator.notNullNotEmpty}", n => n.Localitate);
                    valid = false;
                }
            }
            else
            {
                if (salariat.LocuiesteInRomania())
                {
                    AddInvalid(context, "{validator.SalariatTaraDomiciliuRomania}", n => n.TaraDomiciliu);
                    valid = false;
                }
            }
        }

        private void NationalitateSauApatrid(Salariat salariat, IConstraintValidatorContext context, ref bool valid)
        {
            // Exactly one of nationality and stateless status must be set. Both errors point at
            // Nationalitate.
            if (salariat.Nationalitate != null && salariat.Apatrid != null)
            {
                AddInvalid(context, "{validator.SalariatCuApatridSiNationalitate}", s => s.Nationalitate);
                valid = false;
            }            
            if (salariat.Nationalitate == null && salariat.Apatrid == null)
            {
                AddInvalid(context, "{validator.SalariatFaraApatridSiNationalitate}", s => s.Nationalitate);
                valid = false;
            }
        }
    }
}
