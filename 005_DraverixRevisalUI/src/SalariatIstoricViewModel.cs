using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Audit rows of the employees; SalariatIstoricWizard narrows them to one employee through Filter.
    /// </summary>
    [Export(typeof(ISalariatIstoricViewModel))]
    public class SalariatIstoricViewModel : ListScreen<SalariatAudit>, ISalariatIstoricViewModel
    {
        public SalariatIstoricViewModel()
        {
            DisplayName = "Istoric salariat";
        }
    }
}
