/*
 * Contract validation rules checked against the contract's history intervals: ended suspensions
 * and secondments, reactivated terminations and audit states. The void methods report failures by
 * adding a message key and property name to the NHibernate Validator context and clearing the ref
 * flag. They never set the flag back to true, so a caller can chain several checks on one flag.
 * The bool methods return the check result directly. Intervale must be set before any call.
 */
using System;
using System.Collections.Generic;
using NHibernate.Validator.Engine;
using System.Linq;

namespace Revisal.Entities
{
	public class ReguliIstoric
	{
		public Intervale Intervale { get; set; }

		public TStare Ultima<TStare>() where TStare : ContractStareAudit
		{
			// FindLast gives the latest matching state in list order, or null when none matches.
			return (TStare)this.Intervale.StariAudit.FindLast(s => s is TStare);
		}

		public ContractStareDetasareAudit UltimaDetasareIncetata()
		{
			// LINQ Last throws when no ended secondment exists, so callers must first make sure
			// one does. The same holds for UltimaSuspendareIncetata.
			return this.Intervale.DetasariIncetate.Last();
		}

		public ContractStareSuspendareAudit UltimaSuspendareIncetata()
		{
			return this.Intervale.SuspendariIncetate.Last();
		}

		public void DataInceputIntervaleIstoric(DateTime dataInceputContract, IConstraintValidatorContext context, ref bool valid)
		{
			// An ended suspension or secondment that started before the contract start date is an
			// error.
			if (this.Intervale.SuspendariDetasariIncetate.Any(s => s.DataInceput < dataInceputContract))
			{
				valid = false;
				context.AddInvalid("{validator.Contract.GeneralDataInceputMinDataIstoric}", "DataInceputContract");
			}
		}

		public bool DataSfarsitDupaIntervaleIstoric(DateTime dataSfarsitContract)
		{
			// All returns true for empty history. Each ended interval must have DataIncetare set,
			// because Value throws otherwise.
			return (this.Intervale.SuspendariDetasariIncetate.All(s => s.DataIncetare.Value <= dataSfarsitContract));
		}

		/// <summary>
		/// Both checks always run, so a conflict with both kinds of interval adds two messages. The
		/// suspension message is tied to DataInceput and the secondment message to DataSfarsit.
		/// </summary>
		public void IsIntersectedWithIntervaleIstoric(ContractStareSuspendare stare, IConstraintValidatorContext context, ref bool valid)
		{
			if (this.Intervale.SuspendariIncetate.Any(stareAudit => stareAudit.Intersecteaza(stare)))
			{
				context.AddInvalid("{validator.Contract.GeneralDatesIntersectsIntervaleSuspendareIstoric}", "DataInceput");
				valid = false;
			}

			if (this.Intervale.DetasariIncetate.Any(stareAudit => stareAudit.Intersecteaza(stare)))
			{
				context.AddInvalid("{validator.Contract.GeneralDatesIntersectsIntervaleDetasareIstoric}", "DataSfarsit");
				valid = false;
			}
		}

		public bool IsDateInPerioadaSuspendareIncetataIstoric(DateTime date)
		{
			return this.Intervale.SuspendariIncetate.Any(suspendare => date.Between(suspendare.DataInceput, suspendare.DataIncetare.Value));
		}

		public bool IsDateInPerioadaDetasareIncetataIstoric(DateTime date)
		{
			return this.Intervale.DetasariIncetate.Any(detasare => date.Between(detasare.DataInceput, detasare.DataIncetare.Value));
		}

		public bool DetasareIntersecteazaSuspendariIncetate(ContractStareDetasare detasare)
		{
			return this.Intervale.SuspendariIncetate.Any(suspendare => suspendare.IntersecteazaDetasare(detasare));
		}

		public bool IsDataIncetareUlterioaraDateiInceputSuspendareIncetata(DateTime dataIncetare, IStareTemporara stareCurenta)
		{
			// These four public overloads only choose the interval list, suspensions or
			// secondments. The audit-based overloads also pass the audit entry so it is not
			// compared with itself.
			return IsDataIncetareUlterioaraDateiInceputStareIncetata(dataIncetare, stareCurenta.DataSfarsit, this.Intervale.SuspendariIncetate);
		}

		public bool IsDataIncetareUlterioaraDateiInceputSuspendareIncetata(DateTime dataIncetare, IStareTemporaraAudit stareAudit)
		{
			return IsDataIncetareUlterioaraDateiInceputStareIncetata(dataIncetare, stareAudit.DataSfarsit, this.Intervale.SuspendariIncetate, stareAudit);
		}

		public bool IsDataIncetareUlterioaraDateiInceputDetasareIncetata(DateTime dataIncetare, IStareTemporara stareCurenta)
		{
			return IsDataIncetareUlterioaraDateiInceputStareIncetata(dataIncetare, stareCurenta.DataSfarsit, this.Intervale.DetasariIncetate);
		}

		public bool IsDataIncetareUlterioaraDateiInceputDetasareIncetata(DateTime dataIncetare, IStareTemporaraAudit stareAudit)
		{
			return IsDataIncetareUlterioaraDateiInceputStareIncetata(dataIncetare, stareAudit.DataSfarsit, this.Intervale.DetasariIncetate, stareAudit);
		}

		/// <summary>
		/// A match needs a different entry, compared by reference, that starts at or after
		/// dataSfarsit, with dataIncetare falling after that start. Example: dataSfarsit on day 10,
		/// an entry starting on day 15 and dataIncetare on day 20 give true. A null dataSfarsit
		/// makes the lifted comparison false, so nothing matches.
		/// </summary>
		private bool IsDataIncetareUlterioaraDateiInceputStareIncetata(DateTime dataIncetare, DateTime? dataSfarsit, IEnumerable<IStareTemporaraAudit> audit,
		                                                               IStareTemporaraAudit stareTemporaraAudit = null)
		{
			return audit.Any(stareAudit =>
			                 !ReferenceEquals(stareAudit, stareTemporaraAudit) &&
			                 (stareAudit.DataInceput >= dataSfarsit) && (dataIncetare > stareAudit.DataInceput));
		}

		public bool IsDataIncetareDetasareAnterioaraDateiIncetareSuspendareInclusa(DateTime? dataIncetareDetasare,
		                                                                           ContractStareDetasare detasareDeModificat)
		{
			// Looks for an ended suspension lying entirely inside the secondment being edited and
			// ending after the new secondment end date. A null dataIncetareDetasare never matches.
			return this.Intervale.SuspendariIncetate.Any(suspendare => (suspendare.DataInceput >= detasareDeModificat.DataInceput) && (suspendare.DataSfarsit <= detasareDeModificat.DataSfarsit)
			                                                           && (dataIncetareDetasare < suspendare.DataIncetare));
		}

		public void IntersecteazaIncetareReactivata(IStareTemporara stare, IConstraintValidatorContext context, ref bool valid)
		{
			// Any reactivated termination that overlaps the given state is an error on
			// DataInceput.
			if (this.Intervale.IncetariReactivate().Any(incetare => incetare.Intersecteaza(stare)))
			{
				context.AddInvalid("{validator.Contract.GeneralDatesIntersectsIncetareReactivare}", "DataInceput");
				valid = false;
			}
		}

		public void IntersecteazaIncetareReactivata(DateTime dataMutare, IConstraintValidatorContext context, ref bool valid)
		{
			// Only the first reactivated termination is checked. A move date earlier than its
			// DataIncetare is an error on DataReactivare.
			var incetare = this.Intervale.IncetariReactivate().FirstOrDefault();
			if (incetare != null)
			{
				if (dataMutare < incetare.DataIncetare)
				{
					context.AddInvalid("{validator.Contract.DataMutareAnterioaraDataReactivare}", "DataReactivare");
					valid = false;
				}
			}
		}
	}
}
