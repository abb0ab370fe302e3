namespace Revisal.Entities
{
	/// <summary>
	/// Pe fir. Sediul si CuiAngajator (UI) = SedSo; Filiala (UI) = Sucursala. Majusculele sunt
	/// codurile vechi din migrare.
	/// </summary>
	public enum NivelInfiintare
	{
		[StringValue("Sediu social")] SedSo = 0,
		[StringValue("Sediu social")] Sediul = SedSo,
		[StringValue("Sediu social")] CuiAngajator = SedSo,
		[StringValue("Sucursala")] Sucursala = 1,
		[StringValue("Sucursala")] Filiala = Sucursala,
		[StringValue("Teritorial")] Teritorial = 2,
		[StringValue("Tara", Obsolete = true)] TARA = 3,
		[StringValue("Utilizator", Obsolete = true)] UTILIZATOR = 4,
		[StringValue("Autoritate teritoriala", Obsolete = true)] AUTORITATETERITORIALA = 5
	}
}
