/*
 * Professions a natural person may practise under special laws, numbered contiguously 0 to 16,
 * each labelled by StringValue. Values are explicit, so reordering members does not change stored
 * numbers.
 */
using Revisal.Entities;

namespace Revisal.Entities {
	public enum FormaOrganizarePF {
		[StringValue("Arhitect")]
		Arhitect = 0,
		[StringValue("Asistent medical")]
		AsistentMedical = 1,
		[StringValue("Auditor financiar")]
		AuditorFinanciar = 2,
		[StringValue("Avocat")]
		Avocat = 3,
		[StringValue("Consilier in proprietate industriala")]
		ConsilierProprietateIndustriala = 4,
		[StringValue("Consultant fiscal")]
		ConsultantFiscal = 5,
		[StringValue("Executor judecatoresc")]
		ExecutorJudecatoresc = 6,
		[StringValue("Expert contabil")]
		ExpertContabil = 7,
		[StringValue("Expert vamal")]
		ExpertVamal = 8,
		[StringValue("Farmacist")]
		Farmacist = 9,
		[StringValue("Medic")]
		Medic = 10,
		[StringValue("Medic veterinar")]
		MedicVeterinar = 11,
		[StringValue("Notar public")]
		NotarPublic = 12,
		[StringValue("Psiholog")]
		Psiholog = 13,
		[StringValue("Traducator autorizat")]
		TraducatorAutorizat = 14,
        [StringValue("Lichidator judiciar")]
		LichidatorJudiciar = 15,
		/// <summary>
		/// Catch-all entry for persons under a special law not named above, at the highest value,
		/// 16.
		/// </summary>
		[StringValue("Alte persoane fizice care exercita o activitate in baza unei legi speciale")]
		AltePersoaneFizice = 16
	}
}
