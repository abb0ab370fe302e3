namespace Draverix.Revisal.UI
{
    using System.ComponentModel.Composition;
    using Caliburn.PresentationFramework.Views;
    using Draverix.Revisal.UI.Common;
    using Draverix.Revisal.UI.Common.Wizard.Views;
    using global::Revisal.Entities;

    /// <summary>
    /// Reprezinta wizardul in care este afisat istoricul angajatorului.
    /// </summary>
    [Export]
    [ViewAttribute(typeof(WizardView))]
    public class AngajatorIstoricWizard : ReadOnlyWizardViewModel<AngajatorAudit>
    {
        /// <summary>
        /// Gets or sets the lista de istoric angajator.
        /// </summary>
        [Import]
        IAngajatorIstoricListViewModel AngajatorIstoricList { get; set; }

        /// <summary>
        /// Gets or sets the sumarul angajatorului.
        /// </summary>
        [Import]
        ISumarAngajatorMasterViewModel SumarViewModel { get; set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected override void OnInitialize()
        {
            // Set before the screens are added, so the summary starts in history mode.
            SumarViewModel.IsIstoric = true;
            // The order matters: the history list is the first step and the summary the second,
            // which OnListMovingNext relies on.
            AddItems(new INhScreen[] { AngajatorIstoricList, SumarViewModel });

            base.OnInitialize();
        }

        /// <summary>
        /// Called when leaving the list step; the summary shows the original entity behind the
        /// selected audit row. SelectedItem must not be null here.
        /// </summary>
        protected override void OnListMovingNext(object selectedItem)
        {
            SumarViewModel.Entity = AngajatorIstoricList.SelectedItem.GetOriginal();
        }
    }
}
