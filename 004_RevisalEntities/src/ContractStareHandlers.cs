using System;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	/// <summary>
	/// Gives the contract the command's new state, as StareNouaWizard does in the UI: the state it
	/// replaces is deleted once the contract is saved.
	/// </summary>
	public abstract class StareNouaContractHandler<TCommand, TStare> : ContractCommandHandler<TCommand>
		where TCommand : ContractCommand
		where TStare : ContractStare
	{
		private ContractStare stareInlocuita;

		protected abstract ContractStare StareVeche(TCommand command);

		protected abstract ContractStare StareNoua(TCommand command);

		/// <summary>
		/// The contract is checked in its current state; the operation is then set on the new state,
		/// so a state that stays as previous state keeps its own operation.
		/// </summary>
		protected override void ChangeEntity(TCommand command, Contract contract)
		{
			Verifica(command, contract);
			var veche = StareVeche(command);
			if (veche != null && veche.Tip != contract.StareCurenta.Tip)
				throw new Exception(string.Format("Contractul {0} este in starea {1}, nu {2}", contract, contract.StareCurenta, veche));
			var noua = StareNoua(command) as TStare;
			if (noua == null)
				throw new ArgumentException("Starea noua trebuie sa fie " + typeof(TStare).Name);

			contract.DataConsemnare = command.DataConsemnare;
			stareInlocuita = contract.SeteazaStare(noua);
			contract.SetTipOperatie(TipOperatie);
		}

		protected override void Save(TCommand command, Contract contract)
		{
			base.Save(command, contract);
			Session.DeleteIfNotNull(stareInlocuita);
		}
	}

	public class IncetareContractHandler : StareNouaContractHandler<IncetareContract, ContractStareIncetare>
	{
		public override TipOperatie TipOperatie
		{
			get { return TipOperatie.IncetareContract; }
		}

		protected override Contract GetEntity(IncetareContract command)
		{
			return Cauta(command.Cnp, command.NrContract, command.DataContract);
		}

		protected override ContractStare StareVeche(IncetareContract command) { return command.StareContractVeche; }

		protected override ContractStare StareNoua(IncetareContract command) { return command.StareContractNoua; }
	}

	public class SuspendareContractHandler : StareNouaContractHandler<SuspendareContract, ContractStareSuspendare>
	{
		public override TipOperatie TipOperatie
		{
			get { return TipOperatie.SuspendareContract; }
		}

		/// <summary>
		/// Active or seconded contracts can be suspended.
		/// </summary>
		public override Func<Contract, bool> Preconditie
		{
			get { return Contracte.SePoateSuspenda; }
		}

		protected override Contract GetEntity(SuspendareContract command)
		{
			return Cauta(command.Cnp, command.NrContract, command.DataContract);
		}

		protected override ContractStare StareVeche(SuspendareContract command) { return command.StareContractVeche; }

		protected override ContractStare StareNoua(SuspendareContract command) { return command.StareContractNoua; }
	}

	/// <summary>
	/// Ends the current suspension on DataIncetareSuspendare. As in the UI, the contract is validated
	/// with the ended suspension, audited, and then returns to its previous state.
	/// </summary>
	public class IncetareSuspendareContractHandler : ContractCommandHandler<IncetareSuspendareContract>
	{
		public override TipOperatie TipOperatie
		{
			get { return TipOperatie.IncetareSuspendareContract; }
		}

		public override Func<Contract, bool> Preconditie
		{
			get { return Contracte.Suspendat; }
		}

		protected override Contract GetEntity(IncetareSuspendareContract command)
		{
			return Cauta(command.Cnp, command.NrContract, command.DataContract);
		}

		protected override void ChangeEntity(IncetareSuspendareContract command, Contract contract)
		{
			base.ChangeEntity(command, contract);
			contract.DataConsemnare = command.DataConsemnare;
			((ContractStareSuspendare)contract.StareCurenta).DataIncetare = command.DataIncetareSuspendare;
		}

		protected override void Save(IncetareSuspendareContract command, Contract contract)
		{
			NhConfiguration.Validate((Entity)contract);
			Contracte.ReseteazaStare(contract, Session);
			Session.SaveOrUpdate(contract);
			Utils.Audit(contract, Session);
		}
	}
}
