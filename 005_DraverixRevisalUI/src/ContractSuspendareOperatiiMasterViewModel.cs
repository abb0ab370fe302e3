/*
 * Composes the screen for operations on an existing suspension of a contract. The caller sets
 * TipOperatie, and OnSetData then copies it onto the contract's current state. The contract
 * summary view is always added first, followed by at most one editor view chosen by the operation
 * type. The chosen editor receives the current state cast to ContractStareSuspendare.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
	[Export(typeof(IContractSuspendareOperatiiMasterViewModel))]
	public class ContractSuspendareOperatiiMasterViewModel : MasterEntityScreen<Contract>, IContractSuspendareOperatiiMasterViewModel
	{
		[Import]
		public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }
		[Import]
		public IContractSuspendareViewModel ContractSuspendareView { get; set; }
		[Import]
		public IContractIncetareSuspendareViewModel ContractIncetareSuspendareView { get; set; }
		[Import]
		public IContractAnulareSuspendareViewModel ContractAnulareSuspendareView { get; set; }

		public TipOperatie TipOperatie { get; set; }

		public ContractSuspendareOperatiiMasterViewModel()
			: base()
		{ }

		/// <summary>
		/// The views must be in ViewHolder before base.OnSetData runs. An operation type not listed
		/// below shows only the summary.
		/// </summary>
		protected override void OnSetData()
		{
			Entity.StareCurenta.TipOperatie = TipOperatie;
			ViewHolder.Add(ContractSumarMasterView);
			switch (Entity.StareCurenta.TipOperatie)
			{
				case TipOperatie.ModificareSuspendareContract:
				case TipOperatie.ModificareIncetareSuspendareContract:
					// The cast throws InvalidCastException if the current state is not a
					// suspension state.
					ContractSuspendareView.Entity = (ContractStareSuspendare)Entity.StareCurenta;
					ViewHolder.Add(ContractSuspendareView);
					break;
				case TipOperatie.IncetareSuspendareContract:
					// Ending or cancelling a suspension also asks the summary to show the current
					// state's summary.
					ContractSumarMasterView.AddSumarStare = true;
					ContractIncetareSuspendareView.Entity = (ContractStareSuspendare)Entity.StareCurenta;
					ViewHolder.Add(ContractIncetareSuspendareView);
					break;
				case TipOperatie.AnulareSuspendareContract:
					ContractSumarMasterView.AddSumarStare = true;
					ContractAnulareSuspendareView.Entity = (ContractStareSuspendare)Entity.StareCurenta;
					ViewHolder.Add(ContractAnulareSuspendareView);
					break;
			}
			
			base.OnSetData();
		}
	}
}
