/*
 * Edits a contract's DataConsemnare through a nullable wrapper, in which DateTime.MinValue stands
 * for "not set" and is shown as null. OnSetData resets the date to MinValue, so the field starts
 * empty. Assigning null is ignored and keeps the stored date. The debug helper is compiled into
 * calls only in DEBUG builds.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Screens;
using Caliburn.ShellFramework;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractDataConsemnareViewModel))]
    public class ContractDataConsemnareViewModel : EntityScreen<Contract>, IContractDataConsemnareViewModel
    {
        public ContractDataConsemnareViewModel()
        {
            DisplayName = "";
        }
        public DateTime? DataConsemnare
        {
            get
            {
                return Entity.DataConsemnare == DateTime.MinValue ? null : (DateTime?) Entity.DataConsemnare;
            }
            set
            {
                if (value != null)
                    Entity.DataConsemnare = (DateTime)value;
            }
        }
        protected override void OnSetData()
        {
            Entity.DataConsemnare = DateTime.MinValue;
        }
        [Conditional("DEBUG")]
        private void SetDataConsemnareDebug()
        {
            Entity.DataConsemnare = DateTime.Now;
        }
    }
}
