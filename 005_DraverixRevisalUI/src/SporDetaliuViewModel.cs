namespace Draverix.Revisal.UI
{
    using System.ComponentModel.Composition;
    using Draverix.Revisal.UI.Common;
    using global::Revisal.Entities;

    /// <summary>
    /// ViewModel-ul pentru formul de detalii solicitare sporuri.
    /// </summary>
    [Export(typeof(ISporDetaliuViewModel))]
    public class SporDetaliuViewModel : EntityScreen<TipSporAngajator>, ISporDetaliuViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SporDetaliuViewModel"/> class.
        /// </summary>
        public SporDetaliuViewModel()
        {
            // Caption shown for the screen; editing behaviour comes entirely from EntityScreen
            // over TipSporAngajator.
            DisplayName = "Spor salariu / Indemnizatie / Alt adaos specific pentru angajator";
        }
    }
}
