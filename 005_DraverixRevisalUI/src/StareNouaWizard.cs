/*
 * Base for wizards that give a contract a new state. A subclass supplies the target view and the
 * operation type. The sealed OnSetData creates the new state, installs it on the contract while
 * keeping the replaced state returned by SeteazaStare, and binds the new state to the view. After
 * a save, the replaced state is deleted when there is one.
 */
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public abstract class StareNouaWizard<TStare> : WizardViewModel<Contract>
        where TStare : ContractStare, new()
    {
        /// <summary>
        /// The state replaced by SeteazaStare; it is kept until OnSaved so it can be deleted.
        /// </summary>
        private ContractStare stareVeche;

        protected abstract void OnSetData(out IEntityScreen<TStare> stareNouaViewModel, out TipOperatie tipOperatie);

        /// <summary>
        /// Sealed so that subclasses supply only the view and the operation type through the
        /// abstract overload.
        /// </summary>
        protected sealed override void OnSetData()
        {
            IEntityScreen<TStare> stareNouaViewModel;
            TipOperatie tipOperatie;
            OnSetData(out stareNouaViewModel, out tipOperatie);

            var stareNoua = NhConfiguration.Get<TStare>();
            stareNoua.TipOperatie = tipOperatie;
            stareVeche = Entity.SeteazaStare(stareNoua);
            stareNouaViewModel.Entity = stareNoua;

            base.OnSetData();
        }

        public override void OnSaved(bool existingEntity)
        {
            // The base OnSaved is not called here; the override only deletes the replaced state.
            Utils.DeleteIfNotNull(Session, stareVeche);
        }
    }
}
