/*
 * Organization forms of a legal person. Each carries its parent FormaJuridicaPJ in ExtraInfo, so
 * the choices can be narrowed to the forms of the selected legal form. Each member has an explicit
 * number, so reordering the members leaves the values unchanged.
 */
namespace Revisal.Entities
{
	/// <summary>
	/// ExtraInfo este forma juridica careia ii apartine (GetFormeOrganizare filtreaza dupa ea).
	/// </summary>
	public enum FormaOrganizarePJ
	{
		/// <summary>
		/// Values 0 to 5 all belong to SocietateComerciala, so filtering by that parent gives
		/// exactly these six.
		/// </summary>
		[StringValue("Societate in nume colectiv", ExtraInfo = FormaJuridicaPJ.SocietateComerciala)] SocietateInNumeColectiv = 0,
		[StringValue("Societate in comandita simpla", ExtraInfo = FormaJuridicaPJ.SocietateComerciala)] SocietateInComanditaSimpla = 1,
		[StringValue("Societate pe actiuni", ExtraInfo = FormaJuridicaPJ.SocietateComerciala)] SocietatePeActiuni = 2,
		[StringValue("Societate in comandita pe actiuni", ExtraInfo = FormaJuridicaPJ.SocietateComerciala)] SocietateInComanditaPeActiuni = 3,
		[StringValue("Societate cu raspundere limitata", ExtraInfo = FormaJuridicaPJ.SocietateComerciala)] SocietateCuRaspundereLimitata = 4,
		[StringValue("Societate cu raspundere limitata debutant", ExtraInfo = FormaJuridicaPJ.SocietateComerciala)] SocietateCuRaspundereLimitataDebutant = 5,
		/// <summary>
		/// Asociatie and AsociatieDeProprietari share one parent. Banca is the only form under
		/// InstitutieDeCredit.
		/// </summary>
		[StringValue("Asociatie", ExtraInfo = FormaJuridicaPJ.OrganizatieAsociatieCuPersonalitateJuridica)] Asociatie = 6,
		[StringValue("Asociatie de proprietari", ExtraInfo = FormaJuridicaPJ.OrganizatieAsociatieCuPersonalitateJuridica)] AsociatieDeProprietari = 7,
		[StringValue("Banca", ExtraInfo = FormaJuridicaPJ.InstitutieDeCredit)] Banca = 8,
		/// <summary>
		/// The two cooperatives belong to SocietateCooperativa, and Sindicat and Patronat each
		/// stand alone under their own parent.
		/// </summary>
		[StringValue("Cooperativa mestesugareasca", ExtraInfo = FormaJuridicaPJ.SocietateCooperativa)] CooperativaMestesugareasca = 9,
		[StringValue("Cooperativa de consum", ExtraInfo = FormaJuridicaPJ.SocietateCooperativa)] CooperativaDeConsum = 10,
		[StringValue("Sindicat", ExtraInfo = FormaJuridicaPJ.OrganizatieSindicala)] Sindicat = 11,
		[StringValue("Patronat", ExtraInfo = FormaJuridicaPJ.OrganizatiePatronala)] Patronat = 12
	}
}
