/*
 * Summary screen for a suspension state. It shows the end date as text, or "/" when there is none,
 * and refreshes itself when the entity's DataSfarsit changes.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Caliburn.PresentationFramework.ApplicationModel;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractSuspendareSumarViewModel))]
    public class ContractSuspendareSumarViewModel : EntityScreen<ContractStareSuspendare>, IContractSuspendareSumarViewModel
    {
        public bool IsIncetare
        {
            get
            {
                // True once DataIncetare has a value; Entity must already be set.
                return Entity.DataIncetare != null;
            }
        }
                
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Registered after base initialization. A later change to DataSfarsit reruns OnSetData
            // while the screen is active, or marks it dirty otherwise.
            OnEntityChangedRefresh(c => c.DataSfarsit);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        public string InfoSfarsitSuspendare
        {
            get
            {
                // Formatted with ToLongDateString in the current culture.
                return Entity.DataSfarsit != null ? Entity.DataSfarsit.Value.ToLongDateString() : "/";
            }
        }

        public ContractSuspendareSumarViewModel()
        {
            DisplayName = "Sumar";
        }
    }
}
