/*
 * Read-only wizard for reports that labels the move-next action Continuare >> on the last view;
 * its Finish does nothing, so it neither saves nor closes.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework;
using Revisal.Entities;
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
				if (this.IsLastView)
				{
					return "Continuare >>";
				}
				return base.MoveNextCaption;
			}
		}

		public override void Finish()
		{		
		}
	}
}
