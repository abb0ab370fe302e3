/*
 * Legal forms of an employer that is a legal person, each shown by its StringValue label.
 */
namespace Revisal.Entities
{
	/// <summary>
	/// ExtraInfo este abrevierea pusa inaintea denumirii. 0 (societate comerciala) are forme de
	/// organizare (AreFormaOrganizare).
	/// </summary>
	public enum FormaJuridicaPJ
	{
		/// <summary>
		/// S.C. and R.A. are the only values with an ExtraInfo abbreviation; the other forms show
		/// their label alone.
		/// </summary>
		[StringValue("Societate comerciala", ExtraInfo = "S.C.")] SocietateComerciala = 0,
		[StringValue("Regie autonoma", ExtraInfo = "R.A.")] RegieAutonoma = 1,
		[StringValue("Autoritate / institutie publica")] AutoritateInstitutiePublica = 2,
		[StringValue("Fundatie")] Fundatie = 3,
		/// <summary>
		/// Values 0, 4, 5, 6, 7 and 8 are the ones FormaOrganizarePJ names as parents; the
		/// remaining forms have no organization form there.
		/// </summary>
		[StringValue("Institutie de credit")] InstitutieDeCredit = 4,
		[StringValue("Societate cooperativa")] SocietateCooperativa = 5,
		[StringValue("Organizatie sindicala")] OrganizatieSindicala = 6,
		[StringValue("Organizatie patronala")] OrganizatiePatronala = 7,
		[StringValue("Organizatie / asociatie cu personalitate juridica")] OrganizatieAsociatieCuPersonalitateJuridica = 8,
		[StringValue("Misiune diplomatica")] MisiuneDiplomatica = 9,
		[StringValue("Oficiu consular")] OficiuConsular = 10,
		[StringValue("Institut cultural al unui stat")] InstitutCulturalAlUnuiStat = 11,
		[StringValue("Reprezentanta comerciala si economica a altui stat")] ReprezentantaComercialaSiEconomicaAleAltuiStat = 12,
		[StringValue("Reprezentanta in Romania a unei persoane juridice straine")] ReprezentantaDinRomaniaPentruPJStraina = 13
	}
}
