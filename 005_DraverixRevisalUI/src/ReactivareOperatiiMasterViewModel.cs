/*
 * Master screen for reactivation operations on a contract. OnSetData stamps the current state with
 * TipOperatie, which must be set before data is loaded. It then shows the contract summary plus
 * the child screen matching that operation.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
  [Export(typeof(IReactivareOperatiiMasterViewModel))]
  public class ReactivareOperatiiMasterViewModel : MasterEntityScreen<Contract>, IReactivareOperatiiMasterViewModel
  {
    [Import]
    public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

    [Import]
    public IContractReactivareViewModel ReactivareViewModel { get; set; }

    [Import]
    public IAnulareReactivareViewModel AnulareReactivareViewModel { get; set; }

    public TipOperatie TipOperatie { get; set; }

    public ReactivareOperatiiMasterViewModel()
    {
    }
        
    protected override void OnSetData()
    {
      Entity.StareCurenta.TipOperatie = TipOperatie;

      ViewHolder.Add(ContractSumarMasterView);

      // SpreReactivare adds the reactivation editor and AnulareReactivare adds the
      // cancel-reactivation screen. Any other operation leaves only the summary. Both cases cast
      // StareCurenta to ContractStareReactivare and throw InvalidCastException if it is another
      // type.
      switch (Entity.StareCurenta.TipOperatie)
      {
        case TipOperatie.SpreReactivare:
          {
            ReactivareViewModel.Entity = (ContractStareReactivare)Entity.StareCurenta;
            ViewHolder.Add(ReactivareViewModel);
            break;
          }

        case TipOperatie.AnulareReactivare:
          {
            AnulareReactivareViewModel.Entity = (ContractStareReactivare)Entity.StareCurenta;
            ViewHolder.Add(AnulareReactivareViewModel);
            break;
          }
      }
          

      // The child screens are chosen and given their entity before the base OnSetData runs.
      base.OnSetData();
    }
  }
}
