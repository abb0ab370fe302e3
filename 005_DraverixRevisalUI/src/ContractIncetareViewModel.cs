/*
 * Screen for a contract's termination state. It rebuilds the list of termination reasons each time
 * data is set.
 */
using System.Collections.Generic;
using System.Linq;
using Draverix.Revisal.UI.Common;
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractIncetareViewModel))]
    public class ContractIncetareViewModel : EntityScreen<ContractStareIncetare>, IContractIncetareViewModel
    {
        public ContractIncetareViewModel()
        {
            DisplayName = "Incetare contract";
        }

        public IEnumerable<string> TemeiuriIncetare { get; set; }

        protected override void OnSetData()
        {
            // A fresh list of the TemeiIncetare string values, sorted with the default string
            // comparer. The view is updated by the Refresh that RefreshData runs after OnSetData.
            TemeiuriIncetare = StringEnum.GetStringValues<TemeiIncetare>().OrderBy(ti => ti);
            base.OnSetData();
        }
    }
}
