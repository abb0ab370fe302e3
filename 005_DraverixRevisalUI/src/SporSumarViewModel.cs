/*
 * Screen for one TipSporAngajator entity, exported as ISporSumarViewModel. Its behaviour comes
 * from EntityScreen, and the constructor only supplies the display name.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
namespace Draverix.Revisal.UI
{
    /// <summary>
    /// View model for SporSumarList
    /// </summary>
    [Export( typeof ( ISporSumarViewModel ) )]
    public class SporSumarViewModel : EntityScreen<TipSporAngajator>, ISporSumarViewModel
    {
        #region Ctor

        public SporSumarViewModel()
        {
            DisplayName = "Sumar Spor salariu / Indemnizatie / Alt adaos specific pentru angajator";
        }
        #endregion
    }
}
