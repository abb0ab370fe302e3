/*
 * Read-only wizard whose last page keeps the non-final "Continuare >>" caption and whose Finish
 * does nothing, so it neither saves nor closes.
 */
using Draverix.Revisal.UI.Common.Wizard.Views;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI.Common
{
	public class ReportWizard<TEntity> : ReadOnlyWizardViewModel<TEntity> where TEntity : Entity
	{
		public override string MoveNextCaption
		{
			get
			{
				if (!IsLastView)
				{
					return base.MoveNextCaption;
				}

				return "Continuare >>";
			}
		}

		public override void Finish()
		{
		}
	}
}
