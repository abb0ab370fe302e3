/*
 * Wizard whose Finish only closes without saving, and which cannot move past its last view.
 */
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI.Common.Wizard.Views
{
	public class ReadOnlyWizardViewModel<TEntity> : WizardViewModel<TEntity>
		where TEntity : Entity
	{
		public override void Finish()
		{
			this.TryClose();
		}

		public override bool CanMoveNext
		{
			get
			{
				return base.CanMoveNext && !this.IsLastView;
			}
		}  
	}
}
