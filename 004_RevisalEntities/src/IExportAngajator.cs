/*
 * Employer export operations: full export, moving a set of contracts, and exporting a move by
 * date.
 */
using System;
using System.Linq;

namespace Revisal.Entities
{
	public interface IExportAngajator
	{
		void Export();
		bool Mutare(ContractStareMutare stareMutare, IQueryable<Contract> deMutat, Strings displayStrings);
		void ExportMutare(string angajatorCui, DateTime dataMutare, ContractStareCod tip);
	}
}
