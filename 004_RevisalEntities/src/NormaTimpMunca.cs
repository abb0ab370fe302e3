namespace Revisal.Entities
{
	/// <summary>
	/// ExtraInfo este TipNorma-ul caruia ii corespunde norma (UI filtreaza dupa el).
	/// </summary>
	public enum NormaTimpMunca
	{
		[StringValue("Norma intreaga (8 ore/zi)", ExtraInfo = TipNorma.NormaIntreaga)] NormaIntreaga = 0,
		[StringValue("Timp partial", ExtraInfo = TipNorma.TimpPartial)] TimpPartial = 1,
		[StringValue("Timp redus (OUG 132/2020)", ExtraInfo = TipNorma.NormaOUG132)] TimpOUG132 = 2
	}
}
