using Revisal.Entities;

namespace Revisal.Entities {
	/// <summary>
	/// IF holds value 2, which FormaJuridicaPFObsolete also uses for AF, so a bare 2 is ambiguous
	/// between them.
	/// </summary>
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
		IPF = 4
	}
}
