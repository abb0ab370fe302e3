/*
 * Contract types stored by number, 0 to 14 with no aliases; 0 to 10 are current and 11 to 14 carry
 * Obsolete = true in their StringValue.
 */
namespace Revisal.Entities
{
	/// <summary>
	/// Pe fir. Numele din UI si cele din regulile 004 sunt tipuri diferite; codurile vechi
	/// (majuscule, migrare) nu sunt oferite in liste.
	/// </summary>
	public enum TipContract
	{
		[StringValue("Normal, durata nedeterminata")] NormalNedeterminat = 0,
		/// <summary>
		/// Some types fold a suspended state into the type itself, and not every combination
		/// exists: NormalDeterminat (2) has no suspended variant.
		/// </summary>
		[StringValue("Normal, durata nedeterminata, suspendat")] NormalNedeterminatSuspendat = 1,
		[StringValue("Normal, durata determinata")] NormalDeterminat = 2,
		[StringValue("Conditii deosebite, durata nedeterminata")] CalitateDeosebitaNedeterminat = 3,
		[StringValue("Conditii deosebite, durata nedeterminata, suspendat")] CalitateDeosebitaNedeterminatSuspendat = 4,
		[StringValue("Conditii deosebite, durata determinata")] CalitateDeosebitaDeterminat = 5,
		[StringValue("Conditii deosebite, durata determinata, suspendat")] CalitateDeosebitaDeterminatSuspendat = 6,
		[StringValue("Contract de ucenicie")] ContractUcenicie = 7,
		[StringValue("Contract de munca temporara")] ContractMuncaTemporara = 8,
		[StringValue("Contract de munca temporara cu clauza de telemunca")] ContractMuncaTemporaraClauzaTelemunca = 9,
		[StringValue("Contract individual de munca pentru tineri dezavantajati")] ContractIndividualMuncaTineriDezavantajati = 10,
		/// <summary>
		/// DETERMINAT and NEDETERMINAT are numbers distinct from NormalDeterminat and
		/// NormalNedeterminat, so a stored 11 or 14 never reads as a current type.
		/// </summary>
		[StringValue("Determinat", Obsolete = true)] DETERMINAT = 11,
		[StringValue("Cumul, conditii speciale", Obsolete = true)] CUMULCONDSPECIALE = 12,
		[StringValue("Cumul, conditii normale", Obsolete = true)] CUMULCONDNORMALE = 13,
		[StringValue("Nedeterminat", Obsolete = true)] NEDETERMINAT = 14
	}
}
