namespace Revisal.Entities
{
	/// <summary>
	/// Modificare: actualizare obisnuita; Manuala: corectie facuta din meniu. Majusculele sunt
	/// codurile vechi din migrare.
	/// </summary>
	public enum TipActualizare
	{
		[StringValue("Modificare")] Modificare = 0,
		[StringValue("Corectie")] Manuala = 1,
		[StringValue("Modificare", Obsolete = true)] MODIFICARE = 2,
		[StringValue("Corectie", Obsolete = true)] CORECTIE = 3
	}
}
