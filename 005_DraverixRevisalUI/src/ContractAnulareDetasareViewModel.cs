/*
 * A screen for a ContractStareDetasare entity, exported under its interface, whose only own
 * behaviour is setting its displayed title.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractAnulareDetasareViewModel))]
    public class ContractAnulareDetasareViewModel : EntityScreen<global::Revisal.Entities.ContractStareDetasare>, IContractAnulareDetasareViewModel
    {
        public ContractAnulareDetasareViewModel()
            : base()
        {
            this.DisplayName = "Anulare detasare contract";
        }
    }
}
