/*
 * MEF-exported screen over a ContractStareReactivare entity whose only own behaviour is giving
 * itself a display title for cancelling a contract reactivation.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using Caliburn.PresentationFramework.ApplicationModel;

namespace Draverix.Revisal.UI
{
  [Export(typeof(IAnulareReactivareViewModel))]
  public class AnulareReactivareViewModel : EntityScreen<ContractStareReactivare>, IAnulareReactivareViewModel
  {
    public AnulareReactivareViewModel():base()
    {
      DisplayName = "Anulare reactivare contract";
    }
  }
}
