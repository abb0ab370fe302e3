/*
 * Export contract: a full export, and one taking an employer CUI, a date and a contract state
 * code.
 */
using System;
using Revisal.Entities;


namespace Draverix.Revisal.UI { 
	public	interface IExportAngajator {
				void Export();
				void ExportMutare(string angajatorCui, DateTime dataMutare, ContractStareCod tip);
	}
	
}//end of namespace Draverix.Revisal.UI
