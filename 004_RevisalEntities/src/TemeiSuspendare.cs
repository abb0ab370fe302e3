/*
 * Suspension grounds stored by number. For values 0 to 12, ExtraInfo repeats the description after
 * the dash in the display text and is what GetExtraInfo returns; 13 has no ExtraInfo.
 */
namespace Revisal.Entities
{
	/// <summary>
	/// Art52Alin1LiteraA si Art6Alin1 sunt temeiuri invalidate (005 le numeste Invalidare si
	/// ReluareInvalidare); nu se mai ofera in liste.
	/// </summary>
	public enum TemeiSuspendare
	{
		/// <summary>
		/// ExtraInfo duplicates the text after the dash, e.g. "carantina" for Art50LitC = 2, so
		/// editing one text without the other makes the two disagree.
		/// </summary>
		[StringValue("Art. 50 lit. a) - concediu de maternitate", ExtraInfo = "concediu de maternitate")] Art50LitA = 0,
		[StringValue("Art. 50 lit. b) - incapacitate temporara de munca", ExtraInfo = "incapacitate temporara de munca")] Art50LitB = 1,
		[StringValue("Art. 50 lit. c) - carantina", ExtraInfo = "carantina")] Art50LitC = 2,
		[StringValue("Art. 50 lit. e) - functie de conducere salarizata in sindicat", ExtraInfo = "functie de conducere salarizata in sindicat")] Art50LitE = 3,
		[StringValue("Art. 50 lit. f) - forta majora", ExtraInfo = "forta majora")] Art50LitF = 4,
		[StringValue("Art. 50 lit. g) - arestare preventiva", ExtraInfo = "arestare preventiva")] Art50LitG = 5,
		[StringValue("Art. 51 alin. (1) lit. a) - concediu pentru cresterea copilului", ExtraInfo = "concediu pentru cresterea copilului")] Art51Alin1LitA = 6,
		[StringValue("Art. 51 alin. (1) lit. b) - concediu pentru ingrijirea copilului bolnav", ExtraInfo = "concediu pentru ingrijirea copilului bolnav")] Art51Alin1LitB = 7,
		[StringValue("Art. 51 alin. (1) lit. d) - concediu pentru formare profesionala", ExtraInfo = "concediu pentru formare profesionala")] Art51Alin1LitD = 8,
		[StringValue("Art. 51 alin. (1) lit. f) - participarea la greva", ExtraInfo = "participarea la greva")] Art51Alin1LitF = 9,
		[StringValue("Art. 52 alin. (1) lit. c) - intreruperea temporara a activitatii", ExtraInfo = "intreruperea temporara a activitatii")] Art52Alin1LitC = 10,
		[StringValue("Art. 54 - concediu fara plata", ExtraInfo = "concediu fara plata")] Art54 = 11,
		/// <summary>
		/// Invalidare is an alias of Art52Alin1LiteraA, both 12, so they are one stored value; for
		/// an enum with duplicate values .NET does not specify which name ToString returns, so code
		/// must not rely on the name text.
		/// </summary>
		[StringValue("Art. 52 alin. (1) lit. a) - cercetare disciplinara", ExtraInfo = "cercetare disciplinara", Obsolete = true)] Art52Alin1LiteraA = 12,
		[StringValue("Art. 52 alin. (1) lit. a) - cercetare disciplinara", ExtraInfo = "cercetare disciplinara", Obsolete = true)] Invalidare = Art52Alin1LiteraA,
		/// <summary>
		/// Art6Alin1 and its alias ReluareInvalidare share 13 and, unlike every value above, set no
		/// ExtraInfo.
		/// </summary>
		[StringValue("Art. 6 alin. (1)", Obsolete = true)] Art6Alin1 = 13,
		[StringValue("Art. 6 alin. (1)", Obsolete = true)] ReluareInvalidare = Art6Alin1
	}
}
