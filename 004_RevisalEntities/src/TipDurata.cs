namespace Revisal.Entities
{
	/// <summary>
	/// Pe fir. PerioadaDeterminata (UI) este alias pentru Determinata.
	/// </summary>
	public enum TipDurata
	{
		[StringValue("Nedeterminata")] Nedeterminata = 0,
		[StringValue("Determinata")] Determinata = 1,
		[StringValue("Determinata")] PerioadaDeterminata = Determinata
	}
}
