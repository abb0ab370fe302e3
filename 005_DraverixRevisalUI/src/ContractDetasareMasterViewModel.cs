/*
 * MEF-exported master screen over a Contract for detaching a contract. At initialization it
 * registers the imported contract summary master screen and then the detachment screen with
 * ViewHolder, before the base initialization runs.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
  [Export(typeof(IContractDetasareMasterViewModel))]
  public class ContractDetasareMasterViewModel : MasterEntityScreen<Contract>, IContractDetasareMasterViewModel
  {
    [Import]
    public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

    [Import]
    public IContractDetasareViewModel ContractDetasareView { get; set; }

    public ContractDetasareMasterViewModel()
    {
      DisplayName = "Detasare contract";
    }

    protected override void OnInitialize()
    {
      ViewHolder.Add(ContractSumarMasterView, ContractDetasareView);

      base.OnInitialize();
    }
  }
}
