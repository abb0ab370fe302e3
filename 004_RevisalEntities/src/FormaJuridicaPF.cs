/*
 * Legal forms of a natural-person employer, numbered 0 to 4, each with a StringValue name and an
 * ExtraInfo abbreviation. The later members are aliases that reuse those numbers, so data written
 * under any of the names reads back as the same form.
 */
using Revisal.Entities;

namespace Revisal.Entities {
	public enum FormaJuridicaPF {
		[StringValue("Persoana fizica", ExtraInfo = "P.F.")]
		PF = 0,
		[StringValue("Persoana fizica autorizata", ExtraInfo = "P.F.A.")]
		PFA = 1,
		[StringValue("Intreprindere familiala", ExtraInfo = "I.F.")]
		IF = 2,
		[StringValue("Profesie exercitata in baza unor legi speciale", ExtraInfo = "")]
		ProfesieSpeciala = 3,
		[StringValue("Intreprindere individuala", ExtraInfo = "I.I.")]
		IPF = 4,
		// Alias-uri (alte versiuni): NotSet/Alta = PF (fara domeniu de activitate); Intreprindere_individuala
		// (UI: alege profesia, fara domeniu) = ProfesieSpeciala; AsociatieFamiliala... = IF (AF are tot 2).
		[StringValue("Persoana fizica", ExtraInfo = "P.F.")] NotSet = PF,
		/// <summary>
		/// Each alias repeats its target's attribute text exactly, so name and abbreviation match
		/// whichever member a value resolves to; because values are shared, Enum.ToString may
		/// return any of the names.
		/// </summary>
		[StringValue("Persoana fizica", ExtraInfo = "P.F.")] Alta = PF,
		[StringValue("Persoana fizica", ExtraInfo = "P.F.")] Cetatean_strain_cu_drept_de_munca_in_Romania = PF,
		[StringValue("Persoana fizica autorizata", ExtraInfo = "P.F.A.")] PersoanaFizicaAutorizata = PFA,
		[StringValue("Intreprindere familiala", ExtraInfo = "I.F.")] IntreprindereFamiliala = IF,
		[StringValue("Intreprindere familiala", ExtraInfo = "I.F.")] AsociatieFamilialaFaraPersonalitateJuridica = IF,
		[StringValue("Profesie exercitata in baza unor legi speciale", ExtraInfo = "")] Intreprindere_individuala = ProfesieSpeciala,
		[StringValue("Intreprindere individuala", ExtraInfo = "I.I.")] IntreprindereIndividuala = IPF,
		[StringValue("Intreprindere individuala", ExtraInfo = "I.I.")] II = IPF
	}
}
