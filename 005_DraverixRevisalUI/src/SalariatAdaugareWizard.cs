/*
 * A three-step wizard that adds an employee through identification, general data and summary
 * screens. It loads the entity and ties it to an employer. It blocks leaving the first step when
 * AllowCnpInvalid returns false. After finishing, it announces the new employee's Id through the
 * event aggregator.
 */
namespace Draverix.Revisal.UI
{
    using System.Windows.Forms;
    using Caliburn.PresentationFramework.Screens;
    using Caliburn.PresentationFramework.Views;
    using Caliburn.Core.Datastructures;
    using System.ComponentModel.Composition;
    using global::Revisal.Entities;
    using Draverix.Revisal.UI.Common.Wizard.Views;
    using Draverix.Revisal.UI.Common;

    [View(typeof(WizardView)), Export]
    public class SalariatAdaugareWizard : WizardViewModel<Salariat>
    {
        [Import]
        public ISalariatIdentificareViewModel SalariatView { get; set; }

        [Import]
        public ISalariatGeneralViewModel SalariatGeneralView { get; set; }

        [Import]
        public ISalariatSumarViewModel SalariatSumarViewModel { get; set; }

        public Angajator Angajator { get; set; }

        protected override void OnInitialize()
        {
            Entity = NhConfiguration.Get<global::Revisal.Entities.Salariat>();
            AddItems(SalariatView, SalariatGeneralView, SalariatSumarViewModel);

            // An employer set on the Angajator property wins. Only when that property is null is
            // the employer looked up through UIUtils with the wizard's Session.
            Entity.Angajator = Angajator ?? UIUtils.Angajator(Session);

            base.OnInitialize();
        }

        protected override void OnMovingNext(ref bool cancel)
        {
            if (ActiveItem == SalariatView)
            {
                // daca cnp-ul este gresit si nu se accepta, nu se continua cu urmatorul pas
                if (!SalariatView.AllowCnpInvalid())
                {
                    cancel = true;
                    return;
                }
            }

            base.OnMovingNext(ref cancel);
        }

        public override void Finish()
        {
            base.Finish();
            // Linking runs after base.Finish, so Exists reflects the entity's state once the base
            // finish step has completed. A SalariatNou message carrying only the Id is published
            // only when the entity exists.
            LinkSalariatNouToContractNou();
        }

        private void LinkSalariatNouToContractNou()
        {
            if (Entity.Exists)
            {
                EventAggregator.Publish<SalariatNou>(new SalariatNou
                {
                    Id = Entity.Id
                });
            }
        }
    }
}
