/*
 * Edit screen for suspending a contract. Each time data is set, it fills TemeiuriSuspendare with
 * the string values of TemeiSuspendare, sorted alphabetically, and then runs the base data setup.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractSuspendareViewModel))]
    public class ContractSuspendareViewModel : EntityScreen<ContractStareSuspendare>, IContractSuspendareViewModel
    {
        public IEnumerable<string> TemeiuriSuspendare { get; set; }

        public IEnumerable<string> ExceptiiSuspendare { get; set; }

        public ContractSuspendareViewModel()
        {
            DisplayName = "Suspendare contract";
        }

        protected override void OnSetData()
        {
            // OrderBy is deferred, so the list is sorted each time it is enumerated.
            TemeiuriSuspendare = StringEnum.GetStringValues<TemeiSuspendare>().OrderBy(ts => ts);
            base.OnSetData();
        }
    }
}
