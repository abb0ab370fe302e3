/*
 * Holds a contract state for a secondment (Detasare): the foreign employer, the nationality and a
 * start/end period. It also defines how its termination dates pass to and from neighbouring
 * contract states.
 */
using System;
using uNhAddIns.Entities;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
	public class ContractStareDetasare : ContractStare, IStareTemporara
	{
		public ContractStareDetasare()
		{
			Tip = ContractStareCod.Detasare;
			// Both dates start at the same current moment, including the time of day.
			DataInceput = DataSfarsit = DateTime.Now;
		}

		[NHibernate.Validator.Constraints.Valid, NotNull]
		public virtual Nationalitate Nationalitate { get; set; }

		[NotNull]
		public virtual string AngajatorNume { get; set; }

		[NotNullNotEmpty]
		public virtual string AngajatorCui { get; set; }

		[Date, NotNull]
		public virtual DateTime DataInceput { get; set; }
		
		[Date, NotNull]
		public virtual DateTime DataSfarsit { get; set; }

		[Date]
		public virtual DateTime? DataIncetare { get; set; }

		public override void SeteazaDateIncetareDin(ContractStare stare)
		{
			// Taking termination data from another state clears the secondment termination date
			// but keeps that state's suspension termination date.
			DataIncetareDetasare = null;
			DataIncetareSuspendare = stare.DataIncetareSuspendare;
		}


		public override void CopiazaDateIncetareIn(ContractStare stare)
		{
			// When this secondment has its own termination date, that date and the suspension
			// termination date are pushed onto the target state; otherwise the base class decides
			// what to copy.
			if (DataIncetare != null)
			{
				stare.DataIncetareDetasare = DataIncetare;
				stare.DataIncetareSuspendare = DataIncetareSuspendare;
				return;
			}

			base.CopiazaDateIncetareIn(stare);
		}

		/// <summary>
		/// The explicit interface member exposes the required end date as nullable to code that
		/// uses IStareTemporara.
		/// </summary>
		DateTime? IStareTemporara.DataSfarsit
		{
			get
			{
				return DataSfarsit;
			}
		}
	}
}
