namespace Revisal.Entities
{
	/// <summary>
	/// Roman, RomanaSauComunitara si RomaniaNejudinat (migrare) sunt alias-uri pentru Romana; codurile
	/// in majuscule vin din migrare si nu se mai ofera in liste.
	/// </summary>
	public enum Cetatenie
	{
		[StringValue("Romana")] Romana = 0,
		[StringValue("Romana")] Roman = Romana,
		[StringValue("Romana")] RomanaSauComunitara = Romana,
		[StringValue("Romana")] RomaniaNejudinat = Romana,
		[StringValue("UE/SEE")] UESEE = 1,
		[StringValue("Alta")] Alta = 2,
		[StringValue("Alta cetatenie / dubla", Obsolete = true)] CETALTACETALTACETDUBLA = 3,
		[StringValue("Romana / dubla", Obsolete = true)] ROMANAROMANADUBLA = 4,
		[StringValue("Romana si alta cetatenie", Obsolete = true)] ROMANACETALTACETDUBLA = 5
	}
}
