/*
 * Identity document types stored by number, 0 to 10 without aliases; 0 to 6 are current and 7 to
 * 10 are marked Obsolete in their StringValue.
 */
namespace Revisal.Entities
{
	public enum TipActIdentitate
	{
		[StringValue("Carte de identitate")] CarteIdentitate = 0,
		[StringValue("Pasaport")] Pasaport = 1,
		[StringValue("Buletin de identitate")] BuletinIdentitate = 2,
		[StringValue("Alt act de identitate")] Alt = 3,
		[StringValue("Carte de rezidenta")] CarteDeRezidenta = 4,
		[StringValue("Permis de sedere")] PermisDeSedere = 5,
		[StringValue("Alt act de identitate romanesc")] AltActIdentitateRomanesc = 6,
		/// <summary>
		/// BULETIN (7) is a separate number from BuletinIdentitate (2), not an alias, so migrated
		/// records keep their own code.
		/// </summary>
		[StringValue("Buletin", Obsolete = true)] BULETIN = 7,
		[StringValue("Act eliberat de politie", Obsolete = true)] POLITIE = 8,
		[StringValue("Viza / certificat de domiciliu", Obsolete = true)] VIZACERTDOMICILIU = 9,
		[StringValue("Buletin / carte de identitate", Obsolete = true)] BULETINCARTIDENTITATE = 10
	}
}
