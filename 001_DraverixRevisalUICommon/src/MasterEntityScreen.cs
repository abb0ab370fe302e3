/*
 * Entity screen that owns a ViewHolderViewModel, passes each newly set entity on to it, and during
 * initialization ties the holder's activation and deactivation to this screen.
 */
using uNhAddIns.Entities;
using Caliburn.PresentationFramework.Screens;

namespace Draverix.Revisal.UI.Common
{
	public class MasterEntityScreen<TEntity> : EntityScreen<TEntity>
		where TEntity : Entity
	{
		public ViewHolderViewModel<TEntity> ViewHolder
		{
			get;
			private set;
		}

		public MasterEntityScreen()
		{
            this.ViewHolder = new ViewHolderViewModel<TEntity>();    
		}

		protected override void SetEntity(TEntity value)
		{
			base.SetEntity(value);

			this.ViewHolder.Entity = value;
		}

		protected override void OnInitialize()
		{   
			this.ViewHolder.ActivateWith(this);
			this.ViewHolder.DeactivateWith(this);

			base.OnInitialize();
		}
	}
}
