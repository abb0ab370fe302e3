namespace Revisal.Entities
{
	/// <summary>
	/// Codul starii contractului. Transfer, SchimbareLocMunca si SchimbareGestiuneRegistru sunt
	/// starile de mutare (TipMutare 0, 1, 2); alias-urile *Excel si cele din raport le numesc la fel.
	/// </summary>
	public enum ContractStareCod
	{
		[StringValue("Activ")] Activ = 0,
		[StringValue("Suspendat")] Suspendare = 1,
		[StringValue("Detasat")] Detasare = 2,
		[StringValue("Incetat")] Incetare = 3,
		[StringValue("Transfer")] Transfer = 4,
		[StringValue("Transfer")] TransferExcel = Transfer,
		[StringValue("Schimbare loc munca")] SchimbareLocMunca = 5,
		[StringValue("Schimbare loc munca")] Transfer1Excel = SchimbareLocMunca,
		[StringValue("Schimbare loc munca")] Reluare = SchimbareLocMunca,
		[StringValue("Schimbare gestiune registru")] SchimbareGestiuneRegistru = 6,
		[StringValue("Schimbare gestiune registru")] SchimbareGestiuneRegistruExcel = SchimbareGestiuneRegistru,
		[StringValue("Schimbare gestiune registru")] Transformare = SchimbareGestiuneRegistru
	}
}
