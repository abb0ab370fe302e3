/*
 * Checks a contract's dates against its historical, closed suspension and detachment intervals,
 * which are read from audit records through NHibernate LINQ queries on the given session. Each
 * query joins ContractAudit rows to suspension or detachment audit states through StareCurenta and
 * keeps only this contract's rows whose DataIncetare is set. The boundary checks compare a date
 * with the earliest start or the latest end across both kinds of interval. The intersection check
 * walks every interval and records a message on the validator context for each overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Validator.Engine;
using NHibernate;
using NHibernate.Linq;

namespace Revisal.Entities
{
	internal class ReguliContract
	{
		/// <summary>
		/// These limits are public, static and not readonly, so they are shared process-wide, and a
		/// change made by any code affects every later reader.
		/// </summary>
		public static int PerioadaDeterminataLimitaAni = 3;
		

		public static int PerioadaDetasareLimitaAni = 1;

		public static int PerioadaUcenicieLuniMinim = 12;

		public static int PerioadaUcenicieLuniMaxim = 36;

		public static int MuncaTemporaraLimitaAniExistent = 3;

		public static int MuncaTemporaraLimitaAniInexistent = 2;

		public static bool IsDateLowerThanIntervaleIstoric(Contract contract, DateTime data, IConstraintValidatorContext context, ISession session)
		{
			bool isValid = true;

			DateTime minDataInceput = GetMinDataInceputSuspendare(contract, session);

			// A result equal to DateTime.MinValue is treated as meaning there is no closed
			// suspension, so this branch adds no constraint.
			if (minDataInceput != DateTime.MinValue)
				if (data > minDataInceput)
					isValid = false;

			minDataInceput = GetMinDataInceputDetasare(contract, session);

			if (minDataInceput != DateTime.MinValue)
				if (data > minDataInceput)
					isValid = false;
			
			return isValid;
		}

		public static bool IsDateGreaterThanIntervaleIstoric(Contract contract, DateTime? data, IConstraintValidatorContext context, ISession session)
		{
			bool isValid = true;

			DateTime maxDataSfarsit = GetMaxDataSfarsitSuspendare(contract, session);

			// data is nullable, and when it is null the lifted < comparison yields false, so a
			// missing date never fails this check.
			if (maxDataSfarsit != DateTime.MinValue)
				if (data < maxDataSfarsit)
					isValid = false;

			maxDataSfarsit = GetMaxDataSfarsitDetasare(contract, session);

			if (maxDataSfarsit != DateTime.MinValue)
				if (data < maxDataSfarsit)
					isValid = false;

			return isValid;
		}

		public static bool IsIntersectedWithIntervaleIstoric(Contract contract, DateTime dataInceput, DateTime? dataSfarsit, IConstraintValidatorContext context, ISession session)
		{
			bool isValid = true;

			// An open end becomes the latest date, so an unfinished period overlaps every interval
			// that ends after its start.
			if (!dataSfarsit.HasValue)
				dataSfarsit = Utils.MaxDateValue;

			IEnumerable<ContractStareSuspendareAudit> intervaleSuspendare = GetIntervaleSuspendareIstoric(contract, session);

			foreach (ContractStareSuspendareAudit contractStareSuspendareAudit in intervaleSuspendare)
			{
				// This skips an interval that lies wholly after the proposed period. For a period
				// of 1 Jan to 1 Feb against an interval starting 1 Feb, the period touches its
				// start but does not overlap it.
				if (dataInceput < contractStareSuspendareAudit.DataInceput && dataSfarsit <= contractStareSuspendareAudit.DataInceput)
					continue;

				// This skips an interval that lies wholly before the period. For example, a period
				// from 1 Mar to 1 Apr against an interval from 1 Feb to 1 Mar does not overlap,
				// but a period from 1 Jan to 1 Mar does, and is reported.
				if (dataInceput >= contractStareSuspendareAudit.DataIncetare &&
					dataSfarsit > contractStareSuspendareAudit.DataIncetare)
					continue;


				// Each overlapping interval adds its own message, so several overlaps give
				// repeated entries. Suspension overlaps are reported on DataInceput and detachment
				// overlaps on DataSfarsit.
				context.AddInvalid("{validator.Contract.GeneralDatesIntersectsIntervaleSuspendareIstoric}", "DataInceput");
				isValid = false;
			}

			IEnumerable<ContractStareDetasareAudit> intervaleDetasare = GetIntervaleDetasareIstoric(contract, session);

			foreach (ContractStareDetasareAudit contractStareDetasareAudit in intervaleDetasare)
			{
				if (dataInceput < contractStareDetasareAudit.DataInceput && dataSfarsit <= contractStareDetasareAudit.DataInceput)
					continue;

				if (dataInceput >= contractStareDetasareAudit.DataIncetare &&
					dataSfarsit > contractStareDetasareAudit.DataIncetare)
					continue;


				context.AddInvalid("{validator.Contract.GeneralDatesIntersectsIntervaleDetasareIstoric}", "DataSfarsit");
				isValid = false;
			}

			return isValid;
		}

		public static DateTime GetMinDataInceputSuspendare(Contract contract, ISession session)
		{
			// Callers compare the result with DateTime.MinValue to detect that no closed interval
			// exists.
			DateTime result =
				session.Query<ContractAudit>().Join(session.Query<ContractStareSuspendareAudit>(),
					c => c.StareCurenta, cs => cs,
					(c, cs) => new { c, cs }).Where(pair => pair.c.Entity == contract && pair.cs.DataIncetare != null).Select(pair => pair.cs.DataInceput).MinOrDefault();
			return result;
		}

		public static DateTime GetMaxDataSfarsitSuspendare(Contract contract, ISession session)
		{
			DateTime result =
				session.Query<ContractAudit>().Join(session.Query<ContractStareSuspendareAudit>(),
					c => c.StareCurenta, cs => cs,
					(c, cs) => new { c, cs }).Where(pair => pair.c.Entity == contract && pair.cs.DataIncetare != null).Select(pair => pair.cs.DataIncetare.Value).MaxOrDefault();

			return result;
		}


		/// <summary>
		/// This uses the same query shape as the suspension version, over detachment audit states.
		/// </summary>
		public static DateTime GetMinDataInceputDetasare(Contract contract, ISession session)
		{
			DateTime result =
				session.Query<ContractAudit>().Join(session.Query<ContractStareDetasareAudit>(),
					c => c.StareCurenta, cs => cs,
					(c, cs) => new { c, cs }).Where(pair => pair.c.Entity == contract && pair.cs.DataIncetare != null).Select(pair => pair.cs.DataInceput).MinOrDefault();
			return result;
		}

		public static DateTime GetMaxDataSfarsitDetasare(Contract contract, ISession session)
		{
			DateTime result =
				session.Query<ContractAudit>().Join(session.Query<ContractStareDetasareAudit>(),
					c => c.StareCurenta, cs => cs,
					(c, cs) => new { c, cs }).Where(pair => pair.c.Entity == contract && pair.cs.DataIncetare != null).Select(pair => pair.cs.DataIncetare.Value).MaxOrDefault();

			return result;
		}


		public static bool IsDateInPerioadaSuspendareIncetataIstoric(Contract contract, DateTime date, ISession session)
		{
			IEnumerable<ContractStareSuspendareAudit> contractStareSuspendareCollection =
				session.Query<ContractAudit>().Join(session.Query<ContractStareSuspendareAudit>(),
					c => c.StareCurenta, cs => cs,
					(c, cs) => new { c, cs }).Where(pair => pair.c.Entity == contract && pair.cs.DataIncetare != null).Select(pair => pair.cs);

			foreach (ContractStareSuspendareAudit contractStareSuspendareAudit in contractStareSuspendareCollection)
			{
				// Only the calendar day of date is compared, and both bounds are exclusive. For an
				// interval from 10 to 20 May, 10 and 20 May give false and 15 May gives true.
				if (date.Date > contractStareSuspendareAudit.DataInceput)
					if (date.Date < contractStareSuspendareAudit.DataIncetare.Value)
						return true;
			}
			return false;
		}


		public static bool IsDateInPerioadaDetasareIncetataIstoric(Contract contract, DateTime date, ISession session)
		{
			IEnumerable<ContractStareDetasareAudit> contractStareDetasareCollection =
				session.Query<ContractAudit>().Join(session.Query<ContractStareDetasareAudit>(),
					c => c.StareCurenta, cs => cs,
					(c, cs) => new { c, cs }).Where(pair => pair.c.Entity == contract && pair.cs.DataIncetare != null).Select(pair => pair.cs);

			foreach (ContractStareDetasareAudit contractStareDetasareAudit in contractStareDetasareCollection)
			{
				// Same exclusive, day-only test as the suspension check.
				if (date.Date > contractStareDetasareAudit.DataInceput)
					if (date.Date < contractStareDetasareAudit.DataIncetare.Value)
						return true;
			}
			return false;
		}

		public static IEnumerable<ContractStareSuspendareAudit> GetIntervaleSuspendareIstoric(Contract contract, ISession session)
		{
			// The query is deferred: nothing is read until a caller iterates, and each iteration
			// runs it again on the session, so the session must still be open then.
			var contractStareSuspendareCollection =
				session.Query<ContractAudit>()
					.Join(
						session.Query<ContractStareSuspendareAudit>(),
						c => c.StareCurenta, cs => cs,
						(c, cs) => new { c, cs })
					.Where(
						pair =>
						pair.c.Entity == contract &&
						pair.cs.DataIncetare != null)
					.Select(
						pair =>
						pair.cs);

			return contractStareSuspendareCollection;
		}

		public static IEnumerable<ContractStareDetasareAudit> GetIntervaleDetasareIstoric(Contract contract, ISession session)
		{
			// Deferred in the same way as the suspension query.
			var contractStareDetasareCollection =
				session.Query<ContractAudit>().Join(
					session.Query<ContractStareDetasareAudit>(),
					c => c.StareCurenta, cs => cs,
					(c, cs) => new { c, cs })
					.Where(
						pair =>
						pair.c.Entity == contract &&
						pair.cs.DataIncetare != null)
					.Select(
						pair =>
						pair.cs);

			return contractStareDetasareCollection;
		}
	}
}
