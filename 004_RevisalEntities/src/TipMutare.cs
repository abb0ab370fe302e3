namespace Revisal.Entities
{
	/// <summary>
	/// Pe fir (ContractStareMutare.TipMutare, ContractMutareDetalii). Alias-uri: numele din meniul UI
	/// (_0, _1, _2) si Temporar (transferul cere temei legal).
	/// </summary>
	public enum TipMutare
	{
		[StringValue("Transfer")] Transfer = 0,
		[StringValue("Transfer")] Transfer_0 = Transfer,
		[StringValue("Transfer")] Temporar = Transfer,
		[StringValue("Schimbare loc munca")] SchimbareLocMunca = 1,
		[StringValue("Schimbare loc munca")] SchimbareLocMunca_1 = SchimbareLocMunca,
		[StringValue("Schimbare gestiune registru")] SchimbareGestiuneRegistru = 2,
		[StringValue("Schimbare gestiune registru")] SchimbareGestiuneRegistru_2 = SchimbareGestiuneRegistru
	}
}
