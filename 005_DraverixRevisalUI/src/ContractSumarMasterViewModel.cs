/*
 * Builds a contract summary page by filling the holder with sub-screens: the general summary, an
 * optional termination state, one screen per earlier state in chronological order, then optionally
 * the current or corrected state, data consemnare, and move details. The caller's flags and state
 * properties choose the sections and should be set before the refresh. Each state is routed to a
 * summary screen by its runtime type. Every sub-screen is a single imported instance, so routing
 * another state to the same screen replaces its Entity.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Caliburn.PresentationFramework.ApplicationModel;
using uNhAddIns.Entities;
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractSumarMasterViewModel))]
    public class ContractSumarMasterViewModel : MasterEntityScreen<Contract>, IContractSumarMasterViewModel
    {
        public ContractSumarMasterViewModel()
        {
            DisplayName = "Sumar";
        }

        public bool IsIstoric { get; set; }
        public bool IsFromList { get; set; }
        public bool AddSumarStare { get; set; }
        public bool HasDataConsemnare { get; set; }
        public ContractStareSuspendare StareSuspendareCorectata { get; set; }
        public ContractStareDetasare StareDetasareCorectata { get; set; }
        public ContractStareIncetare StareIncetare { get; set; }

        [Import]
        public IContractSumarViewModel ContractSumarView { get; set; }
        [Import]
        public IContractSuspendareSumarViewModel ContractSuspendareSumarView { get; set; }
        [Import]
        public IContractDetasareSumarViewModel ContractDetasareSumarView { get; set; }
        [Import]
        public IContractIncetareSumarViewModel ContractIncetareSumarView { get; set; }
        [Import]
        public IContractReactivareSumarViewModel ContractReactivareSumarView { get; set; }
        [Import]
        public IContractMutareSumarViewModel ContractMutareSumarView { get; set; }
        [Import]
        public IContractDataConsemnareViewModel ContractDataConsemnareSumarView { get; set; }
        [Import]
        public IMutareDetaliiSumarViewModel MutareDetaliiSumarViewModel { get; set; }

        protected override void OnInitialize()
        {
            // Set before base initialization, which activates the holder with this screen.
            ViewHolder.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            base.OnInitialize();
        }

        protected override void OnSetData()
        {
            // Clearing first makes each refresh rebuild the page instead of appending duplicates.
            ViewHolder.Items.Clear();
            this.ContractSumarView.IsIstoric = IsIstoric;
            this.ContractSumarView.IsFromList = IsFromList;
            ViewHolder.Add(this.ContractSumarView);
            // Skipped when StareIncetare is null.
            TryAddToViewHolder(this.ContractIncetareSumarView, StareIncetare);
            foreach (var stare in Entity.StariPrecedenteCronologic())
            {
                AddToViewHolder(stare);
            }
            // Short-circuit order: a corrected suspension wins, then a corrected detachment, else
            // the current state. Example: AddSumarStare true, suspension null, detachment set, so
            // the detachment screen is shown and the current state is not.
            if (AddSumarStare && !TryAddToViewHolder(this.ContractSuspendareSumarView, StareSuspendareCorectata) && !TryAddToViewHolder(this.ContractDetasareSumarView, StareDetasareCorectata))
            {
                AddToViewHolder(Entity.StareCurenta);
            }

            if (HasDataConsemnare)
            {
                ViewHolder.Add(ContractDataConsemnareSumarView);
            }
            
            // Added last, and only when the contract has move details.
            TryAddToViewHolder(this.MutareDetaliiSumarViewModel, Entity.DetaliiMutare);
        }

        private void AddToViewHolder(ContractStare stare)
        {
            // Each attempt casts the state with as, so only the screen whose entity type matches
            // accepts it; the first match stops the chain.
            if (
                UnsafeTryAddToViewHolder(ContractSuspendareSumarView, stare) ||
                UnsafeTryAddToViewHolder(ContractDetasareSumarView, stare) ||
                UnsafeTryAddToViewHolder(ContractMutareSumarView, stare) ||
                UnsafeTryAddToViewHolder(ContractIncetareSumarView, stare) ||
                UnsafeTryAddToViewHolder(ContractReactivareSumarView, stare))
            {
                return;
            }

            // An active state has no summary screen and is skipped silently. Any other unmatched
            // type, including null, throws.
            if (!(stare is ContractStareActiv))
            {
                throw new ArgumentOutOfRangeException("stare", stare.SafeToString());
            }
        }

        private bool TryAddToViewHolder<TEntity>(IEntityScreen<TEntity> screen, TEntity entity) 
            where TEntity : Entity
        {
            // A null entity adds nothing and returns false, which lets callers fall through to the
            // next option.
            if (entity == null)
            {
                return false;
            }

            screen.Entity = entity;
            ViewHolder.Add(screen);
            return true;
        }

        private bool UnsafeTryAddToViewHolder<TEntity>(IEntityScreen<TEntity> screen, ContractStare entity) 
            where TEntity : Entity
        {
            // A state of another type becomes null here, so the attempt returns false instead of
            // throwing.
            return TryAddToViewHolder(screen, entity as TEntity);
        }
    }
}
