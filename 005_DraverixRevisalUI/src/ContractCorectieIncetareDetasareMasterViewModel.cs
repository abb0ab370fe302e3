/*
 * MEF-exported master screen over a Contract for correcting the end of a contract detachment. At
 * initialization it registers two imported child screens with ViewHolder, the contract summary
 * first and the correction screen second, and then lets the base initialization run.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
  [Export(typeof(IContractCorectieIncetareDetasareMasterViewModel))]
  public class ContractCorectieIncetareDetasareMasterViewModel : MasterEntityScreen<Contract>, IContractCorectieIncetareDetasareMasterViewModel
  {
    [Import]
    public IContractSumarViewModel ContractSumarView { get; set; }

    [Import]
    public IContractCorectieIncetareDetasareViewModel ContractCorectieIncetareDetasareView { get; set; }

    public TipOperatie TipOperatie { get; set; }

    public ContractCorectieIncetareDetasareMasterViewModel()
    {
      DisplayName = "Corectie incetare detasare contract";
    }

    protected override void OnInitialize()
    {
      ViewHolder.Add(ContractSumarView, ContractCorectieIncetareDetasareView);

      base.OnInitialize();
    }
  }
}
