/*
 * Wizard for editing an existing employee. Its steps are the employee list, the identification
 * view, the general view and the summary view. It records the Cnp when the data is set. On save,
 * if the Cnp has changed, the old value is added to Entity.CnpVechi through Utils.AddNewValue.
 * Moving forward from the identification step is blocked when that view's AllowCnpInvalid returns
 * false.
 */
using System;
using Caliburn.PresentationFramework.Views;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework.Messaging;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using System.ComponentModel.Composition;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(Draverix.Revisal.UI.Common.Wizard.Views.WizardView))]
    public class SalariatModificareWizard : WizardViewModel<Salariat>
    {
        /// <summary>
        /// Holds the Cnp value read in OnSetData, which OnSaving compares against. It is null until
        /// OnSetData has run.
        /// </summary>
        private String cnpVechi;

        [Import]
        public ISalariatiListViewModel SalariatList { get; set; }

        [Import]
        public ISalariatIdentificareViewModel SalariatViewModel { get; set; }

        [Import]
        public ISalariatGeneralViewModel SalariatGeneralViewModel { get; set; }

        [Import]
        public ISalariatSumarViewModel SalariatSumarViewModel { get; set; }

        protected override void OnInitialize()
        {
            AddItems(SalariatList, SalariatViewModel, SalariatGeneralViewModel, SalariatSumarViewModel);
            base.OnInitialize();
        }

        protected override void OnSetData()
        {
            cnpVechi = Entity.Cnp;
        }

        public override void OnSaving(bool existingEntity)
        {
            // An unchanged Cnp leaves CnpVechi as it is, so saving several times without an edit
            // adds nothing.
            if (Entity.Cnp != cnpVechi)
            {
                //rezolva mecanismul pt lista de CNP
                Entity.CnpVechi = Utils.AddNewValue(Entity.CnpVechi, cnpVechi);
            }

        }

        protected override void OnMovingNext(ref bool cancel)
        {
            // Only the identification step is checked. When cancel is set, the method returns
            // without calling the base, so the base's own checks do not run for that attempt.
            if (ActiveItem == SalariatViewModel && !SalariatViewModel.AllowCnpInvalid())
            {
                cancel = true;
                return;
            }

            base.OnMovingNext(ref cancel);
        }
    }
}
