/*
 * Summary tab for a contract's secondment state. IsIncetare is true once the state has an end date
 * (DataIncetare set).
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	[Export(typeof(IContractDetasareSumarViewModel))]
	public class ContractDetasareSumarViewModel : EntityScreen<ContractStareDetasare>, IContractDetasareSumarViewModel
	{
		public bool IsIncetare
		{
			get
			{
				return Entity.DataIncetare.HasValue;
			}
		}

		public ContractDetasareSumarViewModel()
		{
			DisplayName = "Sumar";
		}
	}
}
