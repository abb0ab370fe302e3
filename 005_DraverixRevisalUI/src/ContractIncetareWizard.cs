/*
 * Wizard for ending a contract, shown in the shared WizardView. Its first step is the contract
 * list, limited to active contracts, and its second step is the termination master screen.
 * OnSetData tells the base StareNouaWizard which child screen edits the new state and that the
 * operation is SpreIncetare.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
  [View(typeof(WizardView))]
  [Export]
  public class ContractIncetareWizard : StareNouaWizard<ContractStareIncetare>
  {
    [Import]
    private IContracteListViewModel ContracteList { get; set; }

    [Import]
    private IContractIncetareMasterViewModel ContractIncetareMasterView { get; set; }

    [Import]
    public ISettings Settings { get; set; }

    protected override void OnInitialize()
    {
      ContracteList.Filter = Contracte.Active;
      AddItems(ContracteList, ContractIncetareMasterView);

      base.OnInitialize();
    }

    protected override void OnSetData(out IEntityScreen<ContractStareIncetare> stareNouaViewModel, out TipOperatie tipOperatie)
    {
      stareNouaViewModel = ContractIncetareMasterView.ContractIncetareView;
      tipOperatie = TipOperatie.SpreIncetare;
    }

    public override void Finish()
    {
      base.Finish();

      // Contract settings derived from Entity are saved in the same Session only when the wizard
      // is still valid after the base Finish.
      if (!IsValid) return;

      Settings.UpdateSettings(new SetariContract(Entity), Session);
    }
  }
}
