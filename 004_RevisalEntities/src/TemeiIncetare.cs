/*
 * Termination grounds, each a stored number with a display text. Numbers run without gaps or
 * aliases from 0 to 33, so every stored number maps to exactly one member. Values 0 to 10 are
 * current; 11 to 33 carry Obsolete = true in their StringValue.
 */
namespace Revisal.Entities
{
	/// <summary>
	/// Codurile in majuscule vin din migrare (Revisal 2.06) si nu se mai ofera in liste.
	/// </summary>
	public enum TemeiIncetare
	{
		[StringValue("Art. 55 lit. b) - acordul partilor")] Art55LitB = 0,
		[StringValue("Art. 56 alin. (1) lit. a) - decesul salariatului sau al angajatorului persoana fizica")] Art56Alin1LitA = 1,
		[StringValue("Art. 56 alin. (1) lit. c) - pensionare")] Art56Alin1LitC = 2,
		[StringValue("Art. 56 alin. (1) lit. d) - nulitatea absoluta a contractului")] Art56Alin1LitD = 3,
		[StringValue("Art. 56 alin. (1) lit. i) - expirarea termenului contractului")] Art56Alin1LitI = 4,
		[StringValue("Art. 61 lit. a) - concediere pentru abatere disciplinara")] Art61LitA = 5,
		[StringValue("Art. 61 lit. c) - concediere pentru inaptitudine fizica sau psihica")] Art61LitC = 6,
		[StringValue("Art. 61 lit. d) - concediere pentru necorespundere profesionala")] Art61LitD = 7,
		[StringValue("Art. 65 - concediere pentru desfiintarea postului")] Art65 = 8,
		[StringValue("Art. 81 - demisie")] Art81 = 9,
		/// <summary>
		/// Art31Alin3 sits at 10, after Art81, instead of in article order; the number, not the
		/// position, is what is stored, so renumbering it would change the ground of saved
		/// contracts.
		/// </summary>
		[StringValue("Art. 31 alin. (3) - in perioada de proba")] Art31Alin3 = 10,
		/// <summary>
		/// Obsolete is set only on the StringValue; the members stay ordinary enum values, so
		/// stored numbers 11 to 33 still convert and keep a display text.
		/// </summary>
		[StringValue("Reducere de personal", Obsolete = true)] LG23COD1REDUCERE = 11,
		[StringValue("Reorganizare", Obsolete = true)] LG23COD2REORGANIZARE = 12,
		[StringValue("Eliberare", Obsolete = true)] LG23COD3ELIBERARE = 13,
		[StringValue("Abatere disciplinara", Obsolete = true)] LG23COD4DISCIPLINA = 14,
		[StringValue("Necorespundere profesionala", Obsolete = true)] LG23COD5CALITATE = 15,
		[StringValue("Absente nemotivate", Obsolete = true)] LG23COD6ABSENTE = 16,
		[StringValue("Incapacitate de munca", Obsolete = true)] LG23COD7INCAPACITATE = 17,
		[StringValue("Inaptitudine", Obsolete = true)] LG23COD8INAPITATE = 18,
		[StringValue("Conditii arbitrare", Obsolete = true)] LG23COD9CONDARB = 19,
		/// <summary>
		/// The COD number inside each name is not the enum value: LG23COD10LIMITA is 20 and
		/// LG23COD17SUSPENDARECP is 27, so match stored values by number, never by the digits in
		/// the name.
		/// </summary>
		[StringValue("Limita de varsta", Obsolete = true)] LG23COD10LIMITA = 20,
		[StringValue("Disparitie", Obsolete = true)] LG23COD11DISPARUTA = 21,
		[StringValue("Conditii fizice", Obsolete = true)] LG23COD12CONDFIZICE = 22,
		[StringValue("Contract invatamant", Obsolete = true)] LG23COD13CONTRAINVATAT = 23,
		[StringValue("Forta majora", Obsolete = true)] LG23COD14CONTFORCE = 24,
		[StringValue("Expirarea termenului", Obsolete = true)] LG23COD15TERMEN = 25,
		[StringValue("Alt temei (Revisal 2.3)", Obsolete = true)] REVISAL2_3G = 26,
		[StringValue("Suspendare CP", Obsolete = true)] LG23COD17SUSPENDARECP = 27,
		[StringValue("Suspendare V", Obsolete = true)] LG23COD18SUSPENDAREV = 28,
		[StringValue("Expirare L", Obsolete = true)] LG23COD19EXPIRAREL = 29,
		[StringValue("Art. 79^1 lit. c)", Obsolete = true)] LG23COD20ART79_1C = 30,
		[StringValue("Art. 1", Obsolete = true)] LG23COD23ART1 = 31,
		[StringValue("Art. 2", Obsolete = true)] LG23COD24ART2 = 32,
		[StringValue("Art. 60 lit. f)", Obsolete = true)] LG23COD25ART60F = 33
	}
}
