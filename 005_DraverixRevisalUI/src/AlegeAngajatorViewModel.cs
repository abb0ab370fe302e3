/*
 * Screen that holds a list of employers, a selected employer and a flag, titled for choosing the
 * current employer. Activating an item only closes the screen.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
	[Export(typeof(IAlegeAngajatorViewModel))]
	public class AlegeAngajatorViewModel : Screen, IAlegeAngajatorViewModel
	{
		public Angajatori Items { get; set; }

		public AngajatorInfo SelectedItem { get; set; }

		public bool Inregistreaza { get; set; }

		protected override void OnInitialize()
		{
			DisplayName = "Alegeti angajatorul curent";
			base.OnInitialize();
		}

		public void OnItemActivated(AngajatorInfo angajator)
		{
			TryClose();
		}
	}
}
