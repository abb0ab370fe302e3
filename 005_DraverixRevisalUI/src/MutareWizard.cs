/*
 * Wizard that applies one move (transfer, work place change or register management change) to a
 * batch of contracts in two steps: a bulk contract list and a move details screen. An Init method
 * sets TipMutare and loads the matching texts. OnInitialize reads DisplayStrings, so
 * DisplayStrings must be set first, either by an Init method or by direct assignment. Finish
 * exports the move for the selected contracts.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using Draverix.Revisal.UI.Common.Wizard.Views;
using System;

namespace Draverix.Revisal.UI
{
  [Export]
  [View(typeof(WizardView))]
  public class MutareWizard : WizardViewModel<Contract>, ITipOperatie
  {
    #region Properties

    public TipMutare TipMutare { get; set; }

    public Strings DisplayStrings { get; set; }

    #endregion

    #region Services

    [Import]
    public IExportAngajator ExportAngajator { get; set; }

    [Import]
    public IContractMutareViewModel ContractMutareView { get; set; }

    [Import]
    public IContractBulkActionsMasterViewModel ContracteList { get; set; }

    [Import]
    public IDisplayStrings Utils { get; set; }

    #endregion

    /// <summary>
    /// Derived on every read from TipMutare, so it follows whichever Init method ran last.
    /// </summary>
    public TipOperatie TipOperatie
    {
      get
      {
        return global::Revisal.Entities.Utils.ToTipOperatie(TipMutare);
      }
    }

    public void InitTransfer()
    {
      TipMutare = TipMutare.Transfer;
      DisplayStrings = Utils.Init(TipMutare);
    }

    public void InitSchimbareLocMunca()
    {
      TipMutare = TipMutare.SchimbareLocMunca;
      DisplayStrings = Utils.Init(TipMutare);
    }

    public void InitSchimbareGestiuneRegistru()
    {
      TipMutare = TipMutare.SchimbareGestiuneRegistru;
      DisplayStrings = Utils.Init(TipMutare);
    }

    protected override void OnInitialize()
    {
      // A new Contract receives a move state for TipMutare's state code. That same state object
      // then goes to the list's entity and to ContractMutareView, so edits in the details step
      // change the state attached to Entity.
      Entity = NhConfiguration.Get<Contract>();

      var stareMutare = NhConfiguration.GetStareMutare(TipMutare.ToContractStareCod());
      Entity.SeteazaStare(stareMutare);

      // The list offers only contracts that are in force and uses the texts chosen by the Init
      // method.
      ContracteList.Filter = Contracte.InVigoare;
      ContracteList.Entity = Entity;
      // The list's GoNext moves the wizard to the details step.
      ContracteList.GoNext += new EventHandler(ContracteListGoNext);
      ContracteList.OperateAllMessage = DisplayStrings.OperateAllMessage;
      ContracteList.AlreadySelectedMessage = DisplayStrings.AlreadySelectedMessage;
      ContracteList.ListTitle = DisplayStrings.ContracteListListTitle;
      ContracteList.SelectedListTitle = DisplayStrings.ContracteListSelectedListTitle;

      ContractMutareView.IsOperation = true;
      ContractMutareView.DisplayStrings = DisplayStrings;
      ContractMutareView.Entity = stareMutare;

      AddItems(ContracteList, ContractMutareView);

      base.OnInitialize();
    }

    public void ContracteListGoNext(object sender, EventArgs e)
    {
      MoveNext();
    }

    public override void Finish()
    {
      // The wizard closes only when the export reports success; otherwise it stays open on the
      // current data.
      var exportOk = ExportAngajator.Mutare(ContractMutareView.Entity, ContracteList.ContracteDeOperat, DisplayStrings);

      if (exportOk)
      {
        TryClose();
      }
    }
  }
}
