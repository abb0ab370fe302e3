namespace Revisal.Entities
{
	/// <summary>
	/// Datele cerute pentru fiecare tip: vezi DetaliiSalariatStrain. Sportivi si Nominala nu mai sunt
	/// acceptate pentru contracte in vigoare, deci nu se mai ofera.
	/// </summary>
	public enum TipAutorizatie
	{
		[StringValue("Autorizatie de munca")] AutorizatieMunca = 0,
		[StringValue("Autorizatie lucratori detasati / sezonieri (peste 12 luni)")] AutorizatieDetSezDe12luni = 1,
		[StringValue("Carte albastra UE")] BlueCard = 2,
		[StringValue("Fara autorizatie (drept de munca UE/SEE)")] UE = 3,
		[StringValue("Alta situatie")] Alta = 4,
		[StringValue("Autorizatie sportivi", Obsolete = true)] Sportivi = 5,
		[StringValue("Autorizatie nominala", Obsolete = true)] Nominala = 6
	}
}
