/*
 * Builds a master screen for removing an employee by composing two MEF-imported child screens, an
 * employee summary and the removal details. The removal screen owns the check of whether removal
 * information was verified.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.ApplicationModel;
using System.Windows.Controls;
using System.Windows;
using Caliburn.PresentationFramework.Commands;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{	
	[Export(typeof(IRadiereSalariatMasterViewModel))]
	public class RadiereSalariatMasterViewModel : MasterEntityScreen<global::Revisal.Entities.Salariat>, IRadiereSalariatMasterViewModel
	{
		[Import]
		public ISalariatSumarViewModel SalariatSumarView
		{
			get;
			set;
		}

		[Import]
		public IRadiereSalariatViewModel RadiereSalariatView
		{
			get;
			set;
		}

		public RadiereSalariatMasterViewModel()
		{
			DisplayName = "Radiere salariat";
		}

		/// <summary>
		/// The result comes entirely from the imported removal screen, so it requires that import
		/// to be satisfied.
		/// </summary>
		public bool VerificatInformatiiRadiere()
		{
			return RadiereSalariatView.VerificatInformatiiRadiere();
		}

		protected override void OnInitialize()
		{
			// Both imports are set before initialization, and both child screens are registered
			// with ViewHolder ahead of the base initialization.
			ViewHolder.Add(SalariatSumarView, RadiereSalariatView);
			base.OnInitialize();
		}
	}
}
