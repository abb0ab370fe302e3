/*
 * Entity screen over an Angajator with an IsPreluare flag and a selected TipPersoana, either
 * Juridica or Fizica. It also has a TipPersoanaChanged event that carries plain EventArgs.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IInformatiiAngajatorViewModel : IEntityScreen<Angajator>
    {
        bool IsPreluare { get; set; }

        event System.EventHandler<System.EventArgs> TipPersoanaChanged;

        TipPersoana SelectedTipPersoana { get; set; }
    }
}
