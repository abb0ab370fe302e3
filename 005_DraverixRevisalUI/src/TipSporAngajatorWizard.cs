using System.Linq;
using Caliburn.ShellFramework;
using NHibernate.Linq;
using Revisal.Entities;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Base of the wizards that add or modify an employer allowance type. The name must stay unique:
    /// an .rvs import looks the types up by name.
    /// </summary>
    public abstract class TipSporAngajatorWizard : WizardViewModel<TipSporAngajator>
    {
        public override void Finish()
        {
            var nume = Entity.Nume;
            var id = Entity.Id;
            if (Session.Query<TipSporAngajator>().Any(t => t.Nume == nume && t.Id != id))
            {
                WindowManager.ShowMessageBox("Exista deja un spor specific angajatorului cu aceasta denumire.", "Eroare");
                return;
            }

            base.Finish();
        }
    }
}
