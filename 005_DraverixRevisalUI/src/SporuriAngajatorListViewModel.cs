/*
 * Exported list screen of TipSporAngajator items whose title is set to "Lista" just before the
 * base list initialization runs.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	[Export(typeof(ISporuriAngajatorListViewModel))]
	public class SporuriAngajatorListViewModel : ListScreen<TipSporAngajator>, ISporuriAngajatorListViewModel
	{
		protected override void OnInitialize()
		{
			DisplayName = "Lista";
			base.OnInitialize();
		}
	}
}
