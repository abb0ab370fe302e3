/*
 * Lists Localitate entities through the ListScreen base and only sets the window title before the
 * base initialization runs.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
namespace Draverix.Revisal.UI
{
	/// <summary>
	/// View model for LocalitateList
	/// </summary>
	[Export(typeof(ILocalitateListViewModel))]
	public class LocalitateListViewModel : ListScreen<Localitate>, ILocalitateListViewModel
	{
        protected override void OnInitialize()
		{
			DisplayName = "Lista localitati";
		    base.OnInitialize();
		}
	}
}
