/*
 * Holds a contract state that records a move of the contract to another employer's registry, with
 * that employer's name, fiscal code or CNP, the move date and the legal basis.
 */
using System;
using NHibernate.Validator.Constraints;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	public class ContractStareMutare : ContractStare
	{
		public ContractStareMutare()
		{
			Tip = ContractStareCod.SchimbareGestiuneRegistru;
			DataMutare = DateTime.Now;
		}

		[NotNullNotEmpty]
		public virtual string AngajatorNume { get; set; }

		[CifOrCnp, NotNullNotEmpty]
		public virtual string AngajatorCui { get; set; }

		[Date, NotNull]
		public virtual DateTime DataMutare { get; set; }

		public virtual string TemeiLegal { get; set; }

		/// <summary>
		/// Not persisted. It maps to and from Tip, so setting TipMutare changes the stored state
		/// code.
		/// </summary>
		[NotMapped]
		public virtual TipMutare TipMutare
		{
			get { return Tip.ToTipMutare(); }
			set { Tip = value.ToContractStareCod(); }
		}

		public override bool StarePrecedentaValida()
		{
			// Besides the cases the base accepts, a move may follow a secondment or a suspension
			// state, as long as that state's own predecessor is valid.
			return base.StarePrecedentaValida() || ((StarePrecedenta is ContractStareDetasare || StarePrecedenta is ContractStareSuspendare) &&
			                                        StarePrecedenta.StarePrecedentaValida());
		}
	}
}
