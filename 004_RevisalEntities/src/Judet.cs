/*
 * Gives each of the 42 counties an explicit stored number and a display text through StringValue;
 * lists show the text, the database keeps the number, and no two members share a number.
 */
namespace Revisal.Entities
{
	/// <summary>
	/// Judetele in ordine alfabetica, numerotate de la 0; Localitate.Judet pastreaza numarul.
	/// </summary>
	public enum Judet
	{
		/// <summary>
		/// The numbers are written out, so moving a member changes nothing stored, but renumbering
		/// one would point every saved locality at another county.
		/// </summary>
		[StringValue("Alba")] Alba = 0,
		[StringValue("Arad")] Arad = 1,
		[StringValue("Arges")] Arges = 2,
		[StringValue("Bacau")] Bacau = 3,
		[StringValue("Bihor")] Bihor = 4,
		/// <summary>
		/// Display texts keep hyphens and spaces that the member names drop, as here and for
		/// Caras-Severin and Satu Mare, so a display text never matches a member name through
		/// Enum.Parse and must be matched by its StringValue.
		/// </summary>
		[StringValue("Bistrita-Nasaud")] BistritaNasaud = 5,
		[StringValue("Botosani")] Botosani = 6,
		[StringValue("Braila")] Braila = 7,
		[StringValue("Brasov")] Brasov = 8,
		[StringValue("Bucuresti")] Bucuresti = 9,
		[StringValue("Buzau")] Buzau = 10,
		[StringValue("Calarasi")] Calarasi = 11,
		[StringValue("Caras-Severin")] CarasSeverin = 12,
		[StringValue("Cluj")] Cluj = 13,
		[StringValue("Constanta")] Constanta = 14,
		[StringValue("Covasna")] Covasna = 15,
		[StringValue("Dambovita")] Dambovita = 16,
		[StringValue("Dolj")] Dolj = 17,
		[StringValue("Galati")] Galati = 18,
		[StringValue("Giurgiu")] Giurgiu = 19,
		[StringValue("Gorj")] Gorj = 20,
		[StringValue("Harghita")] Harghita = 21,
		[StringValue("Hunedoara")] Hunedoara = 22,
		[StringValue("Ialomita")] Ialomita = 23,
		[StringValue("Iasi")] Iasi = 24,
		[StringValue("Ilfov")] Ilfov = 25,
		[StringValue("Maramures")] Maramures = 26,
		[StringValue("Mehedinti")] Mehedinti = 27,
		[StringValue("Mures")] Mures = 28,
		[StringValue("Neamt")] Neamt = 29,
		[StringValue("Olt")] Olt = 30,
		[StringValue("Prahova")] Prahova = 31,
		[StringValue("Salaj")] Salaj = 32,
		[StringValue("Satu Mare")] SatuMare = 33,
		[StringValue("Sibiu")] Sibiu = 34,
		[StringValue("Suceava")] Suceava = 35,
		[StringValue("Teleorman")] Teleorman = 36,
		[StringValue("Timis")] Timis = 37,
		[StringValue("Tulcea")] Tulcea = 38,
		[StringValue("Valcea")] Valcea = 39,
		[StringValue("Vaslui")] Vaslui = 40,
		[StringValue("Vrancea")] Vrancea = 41
	}
}
