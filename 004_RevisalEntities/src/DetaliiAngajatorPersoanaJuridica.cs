/*
 * Employer details for a legal person, identified by CUI. The legal form controls which other
 * fields apply. It decides whether organization form, establishment level, ownership form and
 * activity domain apply and which values they may take. The organization form also supplies an
 * abbreviation that Denumire uses. GetFields extends the base export map with the fiscal code and
 * the textual enum values.
 */
using System;
using System.Collections.Generic;
using NHibernate.Validator.Constraints;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	public class DetaliiAngajatorPersoanaJuridica : DetaliiAngajator
	{
		public virtual NivelInfiintare? NivelInfiintare { get; set; }

		[NotNull]
		public virtual FormaJuridicaPJ FormaJuridicaPJ { get; set; }

		public virtual FormaOrganizarePJ? FormaOrganizarePJ { get; set; }

		[NotNullNotEmpty, CifOrCnp, Indexable]
		public virtual string Cui { get; set; }

		public virtual FormaProprietate? FormaProprietate { get; set; }

		public virtual string NumeParinte { get; set; }

		[Cif]
		public virtual string CuiParinte { get; set; }

		/// <summary>
		/// The order of this array matches the indexes used in GetAbreviereFormaOrganizare.
		/// Reordering it changes which abbreviation each organization form shows.
		/// </summary>
		public static string[] AbreviereFormaOrganizare = new string[] { "S.N.C.", "S.C.S", "S.A.", "S.C.A.", "S.R.L.", "S.R.L.D." };

		public override string ToString()
		{
			return Nume + " " + Cui;
		}

		public override string Identificator()
		{
			return Cui;
		}

		public override string Denumire()
		{
			// Null parts concatenate as empty, and spaces are added only next to non-empty parts.
			// For example, Nume "Alfa" with no legal-form abbreviation and an SRL organization
			// form gives "Alfa S.R.L.".
			var abreviereFj = this.GetAbreviereFormaJuridica();
			var abreviereFo = this.GetAbreviereFormaOrganizare();

			abreviereFj = abreviereFj.IsNullOrEmpty() ? null : abreviereFj + " ";
			abreviereFo = abreviereFo.IsNullOrEmpty() ? null : " " + abreviereFo;

			return abreviereFj + Nume + abreviereFo;
		}

		public override IDictionary<string, string> GetFields()
		{
			var result = base.GetFields();

			// The CUI goes under "cif", the same key the natural-person details use for the CNP.
			result["cif"] = Cui;
			result["categorie_angajator"] = "Persoana Juridica";
			result["forma_juridica"] = FormaJuridicaPJ.GetStringValue();
			result["forma_de_organizare"] = FormaOrganizarePJ.GetStringValue();
			result["nivel_de_infiintare"] = NivelInfiintare.GetStringValue();

			return result;
		}

		/// <summary>
		/// Diplomatic missions, consular offices and foundations have no activity domain. Neither
		/// does any entity organized as an owners' association.
		/// </summary>
		public virtual bool AreDomeniuActivitate()
		{
			if (this.FormaJuridicaPJ == FormaJuridicaPJ.MisiuneDiplomatica
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.OficiuConsular
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.Fundatie)
			{
				return false;
			}

			if (this.FormaOrganizarePJ != null && this.FormaOrganizarePJ.Value == Entities.FormaOrganizarePJ.AsociatieDeProprietari)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Public authorities, foundations, employers' organizations and unions have no
		/// establishment level. Neither does an owners' association.
		/// </summary>
		public virtual bool AreNivelInfiintare()
		{
			if (this.FormaJuridicaPJ == FormaJuridicaPJ.AutoritateInstitutiePublica
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.Fundatie
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.OrganizatiePatronala
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.OrganizatieSindicala)
			{
				return false;
			}

			if (this.FormaOrganizarePJ != null && this.FormaOrganizarePJ.Value == Entities.FormaOrganizarePJ.AsociatieDeProprietari)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Foreign representations, cultural institutes, trade representations, diplomatic missions
		/// and consular offices may only be Teritorial; other forms allow every level.
		/// </summary>
		public virtual IEnumerable<NivelInfiintare> GetNiveleInfiintare()
		{
			switch (this.FormaJuridicaPJ)
			{
				case FormaJuridicaPJ.ReprezentantaDinRomaniaPentruPJStraina:
				case FormaJuridicaPJ.InstitutCulturalAlUnuiStat:
				case FormaJuridicaPJ.ReprezentantaComercialaSiEconomicaAleAltuiStat:
				case FormaJuridicaPJ.MisiuneDiplomatica:
				case FormaJuridicaPJ.OficiuConsular:
					return new[] { Entities.NivelInfiintare.Teritorial };
				default:
					return StringEnum.GetValues<NivelInfiintare>();
			}
		}

		/// <summary>
		/// Organization form applies only to the listed legal forms. It also applies while the
		/// legal form still holds its default value.
		/// </summary>
		public virtual bool AreFormaOrganizare()
		{
			if (this.FormaJuridicaPJ == default(FormaJuridicaPJ)
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.InstitutieDeCredit
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.SocietateCooperativa
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.OrganizatieSindicala
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.OrganizatiePatronala
				|| this.FormaJuridicaPJ == FormaJuridicaPJ.OrganizatieAsociatieCuPersonalitateJuridica)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The legal form is passed to StringEnum.GetValuesByExtraInfo as the key that filters the
		/// organization forms.
		/// </summary>
		public virtual FormaOrganizarePJ[] GetFormeOrganizare()
		{
			return StringEnum.GetValuesByExtraInfo<FormaOrganizarePJ>(this.FormaJuridicaPJ);
		}

		/// <summary>
		/// Autonomous administrations and public authorities are limited to public ownership.
		/// Unions and employers' organizations are limited to private ownership. Every other form
		/// allows all values.
		/// </summary>
		public virtual IEnumerable<FormaProprietate> GetFormeProprietate()
		{
			switch (this.FormaJuridicaPJ)
			{
				case FormaJuridicaPJ.RegieAutonoma:
				case FormaJuridicaPJ.AutoritateInstitutiePublica:
					return new[] { Entities.FormaProprietate.Publica };
				case FormaJuridicaPJ.OrganizatieSindicala:
				case FormaJuridicaPJ.OrganizatiePatronala:
					return new[] { Entities.FormaProprietate.Privata };
				default:
					return StringEnum.GetValues<FormaProprietate>();
			}
		}

		/// <summary>
		/// These five forms are the same ones limited to Teritorial in GetNiveleInfiintare, and
		/// here they get no ownership form at all.
		/// </summary>
		public virtual bool AreFormeProprietate()
		{
			switch (this.FormaJuridicaPJ)
			{
				case FormaJuridicaPJ.ReprezentantaDinRomaniaPentruPJStraina:
				case FormaJuridicaPJ.InstitutCulturalAlUnuiStat:
				case FormaJuridicaPJ.ReprezentantaComercialaSiEconomicaAleAltuiStat:
				case FormaJuridicaPJ.MisiuneDiplomatica:
				case FormaJuridicaPJ.OficiuConsular:
					return false;
				default:
					return true;
			}
		}

		public virtual string GetAbreviereFormaOrganizare()
		{
			// "?? 0" only gives the switch a non-null value. A null organization form returns an
			// empty string through the check below.
			var fo = this.FormaOrganizarePJ ?? 0;

			if (this.FormaOrganizarePJ != null)
			{
				switch (fo)
				{
					case Entities.FormaOrganizarePJ.SocietateInNumeColectiv: return AbreviereFormaOrganizare[0];
					case Entities.FormaOrganizarePJ.SocietateInComanditaSimpla: return AbreviereFormaOrganizare[1];
					case Entities.FormaOrganizarePJ.SocietatePeActiuni: return AbreviereFormaOrganizare[2];
					case Entities.FormaOrganizarePJ.SocietateInComanditaPeActiuni: return AbreviereFormaOrganizare[3];
					case Entities.FormaOrganizarePJ.SocietateCuRaspundereLimitata: return AbreviereFormaOrganizare[4];
					case Entities.FormaOrganizarePJ.SocietateCuRaspundereLimitataDebutant: return AbreviereFormaOrganizare[5];
				}
			}

			// Organization forms outside the six company types also end here, with an empty
			// abbreviation.
			return String.Empty;
		}

		public virtual string GetAbreviereFormaJuridica()
		{
			return this.FormaJuridicaPJ.GetExtraInfo();
		}
	}
}
