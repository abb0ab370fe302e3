namespace Revisal.Entities
{
	/// <summary>
	/// Pe fir; se scrie primul nume al fiecarei valori. Alias-uri: Intreaga, NormalIntreaga si
	/// NormalaDeplina (UI) = NormaIntreaga; PartialaU = TimpPartial; PartialaM = NormaOUG132.
	/// </summary>
	public enum TipNorma
	{
		[StringValue("Norma intreaga")] NormaIntreaga = 0,
		[StringValue("Norma intreaga")] Intreaga = NormaIntreaga,
		[StringValue("Norma intreaga")] NormalIntreaga = NormaIntreaga,
		[StringValue("Norma intreaga")] NormalaDeplina = NormaIntreaga,
		[StringValue("Timp partial")] TimpPartial = 1,
		[StringValue("Timp partial")] PartialaU = TimpPartial,
		[StringValue("Timp redus (OUG 132/2020)")] NormaOUG132 = 2,
		[StringValue("Timp redus (OUG 132/2020)")] PartialaM = NormaOUG132
	}
}
