/*
 * Employer details for a natural person, identified by CNP. The methods derive display name,
 * export fields, the required identity document, the allowed citizenships and a UK flag. All of
 * them come from the legal form combined with nationality.
 */
using System.Collections.Generic;
using NHibernate.Validator.Constraints;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	public class DetaliiAngajatorPersoanaFizica : DetaliiAngajator
	{
		[NotNullNotEmpty, Indexable]
		public virtual string Cnp { get; set; }

		public virtual FormaJuridicaPF FormaJuridicaPF { get; set; }

		public virtual FormaOrganizarePF? FormaOrganizarePF { get; set; }

		[Valid, NotNull]
		public virtual Nationalitate Nationalitate { get; set; }

		[NotNull]
		public virtual ActIdentitatePF ActIdentitatePF { get; set; }

		public override string ToString()
		{
			return Nume + " " + Cnp;
		}

		public override string Identificator()
		{
			return Cnp;
		}

		public override string Denumire()
		{
			// With a non-empty legal-form abbreviation X, the result is "X Nume"; otherwise it is
			// just Nume.
			var abreviereFj = this.GetAbreviereFormaJuridica();
			if (!abreviereFj.IsNullOrEmpty())
			{
				return abreviereFj + " " + Nume;
			}

			return Nume;
		}

		public override IDictionary<string, string> GetFields()
		{
			var result = base.GetFields();

			// The CNP is exported under the same "cif" key that legal persons use for their fiscal
			// code.
			result["cif"] = Cnp;
			result["categorie_angajator"] = "Persoana Fizica";
			result["forma_juridica"] = this.FormaJuridicaPF.GetStringValue();
			result["forma_de_organizare"] = this.FormaOrganizarePF.GetStringValue();

			return result;
		}

		/// <summary>
		/// The checks run in order and the first match wins. A missing nationality gives CnpCif. An
		/// unset form gives Cnp for Romanian citizens and PasaportActIdentitate for EU/EEA ones.
		/// Other citizenship gives Pasaport with an unset form, PFA, IF or ProfesieSpeciala, and
		/// PasaportCif with IPF. Anything else, for example PFA with Romanian citizenship, falls
		/// through to CnpCif.
		/// </summary>
		public virtual ActIdentitatePF GetActIdentitatePF()
		{
			if (this.Nationalitate == null)
			{
				return ActIdentitatePF.CnpCif;
			}

			if (this.FormaJuridicaPF == FormaJuridicaPF.NotSet
				&& this.Nationalitate.Cetatenie == Entities.Cetatenie.Roman)
			{
				return ActIdentitatePF.Cnp;
			}

			if (this.FormaJuridicaPF == FormaJuridicaPF.NotSet
				&& this.Nationalitate.Cetatenie == Entities.Cetatenie.UESEE)
			{
				return ActIdentitatePF.PasaportActIdentitate;
			}

			if ((this.FormaJuridicaPF == FormaJuridicaPF.NotSet
					|| this.FormaJuridicaPF == FormaJuridicaPF.PFA
					|| this.FormaJuridicaPF == FormaJuridicaPF.IF
					|| this.FormaJuridicaPF == FormaJuridicaPF.ProfesieSpeciala)
				&& this.Nationalitate.Cetatenie == Entities.Cetatenie.Alta)
			{
				return ActIdentitatePF.Pasaport;
			}

			if (this.FormaJuridicaPF == FormaJuridicaPF.IPF
				&& this.Nationalitate.Cetatenie == Entities.Cetatenie.Alta)
			{
				return ActIdentitatePF.PasaportCif;
			}

			return ActIdentitatePF.CnpCif;
		}

		public virtual IEnumerable<Cetatenie> GetCetatenii()
		{
			// PFA, IF and IPF are limited to Romanian and EU/EEA citizenship; ProfesieSpeciala and
			// every other form allow all values.
			switch (this.FormaJuridicaPF)
			{
				case FormaJuridicaPF.PFA:
				case FormaJuridicaPF.IF:
				case FormaJuridicaPF.IPF:
					return new[] { Cetatenie.Roman, Cetatenie.UESEE };
				case FormaJuridicaPF.ProfesieSpeciala:
				default:
					return StringEnum.GetValues<Cetatenie>();
			}
		}

		public virtual string GetAbreviereFormaJuridica()
		{
			return this.FormaJuridicaPF.GetExtraInfo();
		}

		public virtual bool AreFormaJuridicaObsoleteUK()
		{
			// True only for a UK nationality combined with PFA, IF or IPF; a missing nationality
			// gives false.
			if (this.Nationalitate != null && this.Nationalitate.EsteMareaBritanie)
			{
				if (this.FormaJuridicaPF == FormaJuridicaPF.PFA || this.FormaJuridicaPF == FormaJuridicaPF.IF || this.FormaJuridicaPF == FormaJuridicaPF.IPF)
				{
					return true;
				}
			}

			return false;
		}
	}
}
