using System.Linq;
using NHibernate.Validator.Engine;

namespace Revisal.Entities {
	/// <summary>
	/// Validates the legal-entity employer details by pairing each optional field with the details'
	/// own predicate saying whether it applies. An applicable field must be set and, for enumerated
	/// ones, listed among the allowed values; an inapplicable field must be null. Every check
	/// reports its failures through AddInvalid and clears the shared valid flag, and none of them
	/// ever sets it back to true.
	/// </summary>
	public class ReguliDetaliiAngajatorPersoanaJuridica : Validari<DetaliiAngajatorPersoanaJuridica>
	{
		/// <summary>
		/// All four checks run regardless of earlier failures, so one call collects every problem;
		/// valid is only ever cleared, so the caller must start it at true.
		/// </summary>
		public override void IsValid(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			AreNivelInfiintare(detalii, context, ref valid);
			DomeniuActivitate(detalii, context, ref valid);
			FormaOrganizare(detalii, context, ref valid);
			FormaProprietate(detalii, context, ref valid);
		}

		/// <summary>
		/// When a level applies and is set, the parent-entity rules that depend on the level are
		/// checked as well.
		/// </summary>
		private static void AreNivelInfiintare(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			if(detalii.AreNivelInfiintare()) {
				if(detalii.NivelInfiintare != null) {
					NivelInfiintareSetat(detalii, context, ref valid);
				}
				else {
					AddInvalid(context, "{validator.notNull}", n => n.NivelInfiintare);
					valid = false;
				}
			}
			else if(detalii.NivelInfiintare != null) {
				AddInvalid(context, "{validator.ShouldBeMissing}", n => n.NivelInfiintare);
				valid = false;
			}
        }

		/// <summary>
		/// Unlike the other fields, an applicable activity domain is only checked for presence, not
		/// against a list of allowed values.
		/// </summary>
		private static void DomeniuActivitate(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			if(detalii.AreDomeniuActivitate()) {
				if(detalii.DomeniuActivitate == null) {
					AddInvalid(context, "{validator.notNullNotEmpty}", n => n.DomeniuActivitate);
					valid = false;
				}

			}
			else if(detalii.DomeniuActivitate != null) {
				AddInvalid(context, "{validator.ShouldBeMissing}", n => n.DomeniuActivitate);
				valid = false;
			}
		}

		/// <summary>
		/// Three outcomes: applicable and outside GetFormeOrganizare gives incorrectField,
		/// applicable and null gives notNull, inapplicable but set gives ShouldBeMissing.
		/// </summary>
		private static void FormaOrganizare(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			if(detalii.AreFormaOrganizare()) {
				if(detalii.FormaOrganizarePJ != null) {
					if(!detalii.GetFormeOrganizare().Contains(detalii.FormaOrganizarePJ.Value)) {
						AddInvalid(context, "{validator.incorrectField}", n => n.FormaOrganizarePJ);
						valid = false;
					}
				}
				else {
					AddInvalid(context, "{validator.notNull}", n => n.FormaOrganizarePJ);
					valid = false;
				}
			}
			else if(detalii.FormaOrganizarePJ != null) {
				AddInvalid(context, "{validator.ShouldBeMissing}", n => n.FormaOrganizarePJ);
				valid = false;
			}
		}

		/// <summary>
		/// Same three-way rule as the organization form, checked against GetFormeProprietate.
		/// </summary>
		private static void FormaProprietate(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			if(detalii.AreFormeProprietate()) {
				if(detalii.FormaProprietate != null) {
					if(!detalii.GetFormeProprietate().Contains(detalii.FormaProprietate.Value)) {
						AddInvalid(context, "{validator.incorrectField}", n => n.FormaProprietate);
						valid = false;
					}
				}
				else {
					AddInvalid(context, "{validator.notNull}", n => n.FormaProprietate);
					valid = false;
				}
			}
			else if(detalii.FormaProprietate != null) {
				AddInvalid(context, "{validator.ShouldBeMissing}", n => n.FormaProprietate);
				valid = false;
			}
		}

		/// <summary>
		/// The branch below runs even when the level is not among the allowed ones, so one call can
		/// report both the level and the parent fields.
		/// </summary>
		private static void NivelInfiintareSetat(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			if(!detalii.GetNiveleInfiintare().Contains(detalii.NivelInfiintare.Value)) {
				AddInvalid(context, "{validator.incorrectField}", n => n.NivelInfiintare);
				valid = false;
			}
			// SedSo gets the no-parent rules; every other level, not only the two parent-bearing
			// ones, goes through FilialaSauSucursala.
			if(detalii.NivelInfiintare == NivelInfiintare.SedSo) {
				SediuSocial(detalii, context, ref valid);
			}
			else {
				FilialaSauSucursala(detalii, context, ref valid);
			}
		}

		/// <summary>
		/// Only null passes here; an empty string in either parent field is still reported as
		/// ShouldBeMissing.
		/// </summary>
		private static void SediuSocial(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			if(detalii.CuiParinte != null) {
				AddInvalid(context, "{validator.ShouldBeMissing}", n => n.CuiParinte);
				valid = false;
			}
			if(detalii.NumeParinte != null) {
				AddInvalid(context, "{validator.ShouldBeMissing}", n => n.NumeParinte);
				valid = false;
			}
		}

		/// <summary>
		/// The parent CUI is required for every non-SedSo level, while the parent name is required
		/// only for Sucursala and must be null for any other level.
		/// </summary>
		private static void FilialaSauSucursala(DetaliiAngajatorPersoanaJuridica detalii, IConstraintValidatorContext context, ref bool valid) {
			if(Utils.IsNullOrEmpty(detalii.CuiParinte)) {
				AddInvalid(context, "{validator.notNullNotEmpty}", n => n.CuiParinte);
				valid = false;
			}
			if(detalii.NivelInfiintare == NivelInfiintare.Sucursala) {
				if(Utils.IsNullOrEmpty(detalii.NumeParinte)) {
					AddInvalid(context, "{validator.notNullNotEmpty}", n => n.NumeParinte);
					valid = false;
				}
			}
			else if(detalii.NumeParinte != null) {
				AddInvalid(context, "{validator.ShouldBeMissing}", n => n.NumeParinte);
				valid = false;
			}
		}
	}
}
