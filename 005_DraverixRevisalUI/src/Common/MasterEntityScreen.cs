/*
 * Entity screen that owns a ViewHolderViewModel for the same entity. The holder is activated and
 * deactivated together with this screen.
 */
using uNhAddIns.Entities;
using Caliburn.PresentationFramework.Screens;

namespace Draverix.Revisal.UI.Common
{
    public class MasterEntityScreen<TEntity> : EntityScreen<TEntity>
        where TEntity : Entity
    {
        public ViewHolderViewModel<TEntity> ViewHolder { get; private set; }

        public MasterEntityScreen()
        {
            ViewHolder = new ViewHolderViewModel<TEntity>();
        }

        protected override void SetEntity(TEntity value)
        {
            // The base call runs RefreshData first, so OnSetData runs before ViewHolder gets the
            // new entity.
            base.SetEntity(value);
            ViewHolder.Entity = value;
        }

        protected override void OnInitialize()
        {
            // Ties the holder's lifecycle to this screen before base initialization runs.
            ViewHolder.ActivateWith(this);
            ViewHolder.DeactivateWith(this);
            base.OnInitialize();
        }
    }
}
