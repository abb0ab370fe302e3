/*
 * Master screen for correcting when a contract suspension ended. It exposes the current state's
 * DataIncetareSuspendare for editing and requires that date to be set. It gives a suspension
 * summary child screen the state being corrected, which UIUtils fetches from the session.
 */
using System;
using Caliburn.PresentationFramework.ApplicationModel;
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
  [Export(typeof(IContractCorectieIncetareSuspendareViewModel))]
  public class ContractCorectieIncetareSuspendareViewModel : MasterEntityScreen<Contract>, IContractCorectieIncetareSuspendareViewModel
  {
    [Import]
    public IContractSuspendareSumarViewModel ContractSuspendareSumarView { get; set; }

    public bool EsteVizibil
    {
      get
      {
        // Reads through Entity.StareCurenta, so a NullReferenceException is thrown if no entity or
        // current state is set yet.
        return Entity.StareCurenta.DataIncetareSuspendare.HasValue;
      }
    }

    public DateTime? DataIncetareSuspendare
    {
      get { return Entity.StareCurenta.DataIncetareSuspendare; }
      set { Entity.StareCurenta.DataIncetareSuspendare = value; }
    }

    public ContractCorectieIncetareSuspendareViewModel()
    {
      DisplayName = "Corectie incetare suspendare contract";
    }

    protected override void OnInitialize()
    {
      ViewHolder.Add(ContractSuspendareSumarView);

      base.OnInitialize();
    }

    protected override void OnSetData()
    {
      // Marks the current state as a suspension correction before the summary is loaded.
      Entity.StareCurenta.TipOperatie = TipOperatie.CorectareSuspendare;

      // A result of another type makes this cast throw InvalidCastException; null passes through
      // as null.
      ContractSuspendareSumarView.Entity = (ContractStareSuspendare)UIUtils.GetStareCorectata<ContractStareSuspendareAudit>(Session, Entity);
    }

    /// <summary>
    /// Per-property validation message: only an empty DataIncetareSuspendare gets its own message,
    /// and every other case defers to the base.
    /// </summary>
    public override string this[string propertyName]
    {
      get
      {
        if (propertyName == "DataIncetareSuspendare")
        {
          if (!DataIncetareSuspendare.HasValue)
            return "Data incetare suspendare este obligatorie";
        }

        return base[propertyName];
      }
    }
  }
}
