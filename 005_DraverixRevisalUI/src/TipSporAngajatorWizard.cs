using Revisal.Entities;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Base of the wizards that add or modify an employer allowance type.
    /// </summary>
    public abstract class TipSporAngajatorWizard : WizardViewModel<TipSporAngajator>
    {
    }
}
