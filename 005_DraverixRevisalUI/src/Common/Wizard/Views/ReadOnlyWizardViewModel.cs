/*
 * Wizard that skips the entity edit session, disables moving next on the last page and simply
 * closes on Finish instead of validating and saving.
 */
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI.Common.Wizard.Views
{
	public class ReadOnlyWizardViewModel<TEntity> : WizardViewModel<TEntity> where TEntity : Entity
	{
		protected override void BeginEdit()
		{
		}

		protected override void CancelEdit()
		{
		}

		public override void Finish()
		{
			TryClose();
		}

		public override bool CanMoveNext
		{
			get { return base.CanMoveNext && !IsLastView; }
		}
	}
}
