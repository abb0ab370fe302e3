/*
 * Exported through MEF as a read-only summary screen titled "Sumar" over a Salariat entity,
 * exposing citizenship text and a domicile string built from the entity's fields.
 */
using System.ComponentModel.Composition;
using Telerik.Windows.Controls;
using Caliburn.PresentationFramework.ApplicationModel;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	[Export(typeof(IContractSumarSalariatViewModel))]
	public class ContractSumarSalariatViewModel : EntityScreen<global::Revisal.Entities.Salariat>, IContractSumarSalariatViewModel
	{
		public ContractSumarSalariatViewModel()
		{
			DisplayName = "Sumar";
		}
		public string CetatenieNationalitate
		{
			get
			{
				return Entity.GetCetatenieNationalitate();
			}
		}
		public string Domiciliu
		{
			get
			{
				// With a locality set, the county's string value and the locality name are joined,
				// for example "X, Y"; otherwise the free-text Adresa is returned.
				if (Entity.Localitate != null)
					return global::Revisal.Entities.StringEnum.GetStringValue(Entity.Localitate.Judet) 
						+ ", " + Entity.Localitate.Nume;
				else
					return Entity.Adresa;
			}
		}
	}
}
