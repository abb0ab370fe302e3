/*
 * Edit screen for a contract's detachment state. It loads the nationality list from the session
 * and defaults a not-yet-persisted state to the value returned by GetRomania.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using Caliburn.PresentationFramework;
using Caliburn.ShellFramework;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractDetasareViewModel))]
    public class ContractDetasareViewModel : EntityScreen<ContractStareDetasare>, IContractDetasareViewModel
    {
        public IEnumerable<Nationalitate> Nationalitati { get; set; }

        public ContractDetasareViewModel()
        {
            DisplayName = "Detasare contract";
        }

        protected override void OnInitialize()
        {
            Nationalitati = this.Session.GetNationalitati();
            if (!Entity.Exists)
                Entity.Nationalitate = this.Session.GetRomania();

            base.OnInitialize();
        }

        /// <summary>
        /// Editing is disabled when the state's operation is Mutare.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.Entity.TipOperatie != TipOperatie.Mutare; }
        }
    }
}
