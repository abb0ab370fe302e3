namespace Revisal.Entities
{
	/// <summary>
	/// ExtraInfo TimpPartial: repartizarile oferite pentru timp partial.
	/// </summary>
	public enum RepartizareTimpMunca
	{
		[StringValue("Ore de zi", ExtraInfo = TipNorma.TimpPartial)] OreDeZi = 0,
		[StringValue("Ore de noapte", ExtraInfo = TipNorma.TimpPartial)] OreDeNoapte = 1,
		[StringValue("Repartizare inegala")] Inegal = 2
	}
}
