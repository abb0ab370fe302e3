/*
 * NHibernate Validator rules for contract states: suspension, detachment, termination,
 * reactivation and transfer. Each class derives from ValidariContractStare<T>. IsValid checks a
 * state against its own dates and its contract. IsValidRevisal resolves ReguliIstoric and checks
 * the state against the contract's history. Every failed check calls AddInvalid with a message key
 * and a property selector and then sets valid to false. The checks do not stop at the first
 * failure, so one call can report several violations. The one exception is a missing termination
 * date in IsValidContractStareDataIncetare.
 */
using System.Linq;
using System.Linq.Expressions;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    /// <summary>
    /// Rules for a suspension, including a suspension placed inside an earlier detachment.
    /// </summary>
    internal class ReguliContractSuspendare : ValidariContractStare<ContractStareSuspendare>
    {
        public override void IsValidRevisal(ContractStareSuspendare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            var reguliContract = Resolve<ReguliIstoric>();
            reguliContract.IsIntersectedWithIntervaleIstoric(stare, context, ref valid);
            reguliContract.IntersecteazaIncetareReactivata(stare, context, ref valid);

            // Termination-date checks apply only when the operation ends the suspension. They
            // reuse the detachment class's shared method with the suspension message keys.
            if (stare.TipOperatie == TipOperatie.IncetareSuspendareContract)
                ReguliContractDetasare.IsValidContractStareDataIncetare(stare, context, reguliContract, new Messages(stare), ref valid);
        }

        /// <summary>
        /// Runs four independent checks in a fixed order. Each one adds its own errors.
        /// </summary>
        public override void IsValid(ContractStareSuspendare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            DataInceput(stare, context, ref valid);
            ContracteDeterminateDataSfarsit(stare, context, ref valid);
            ContractDetasat(stare, context, ref valid);
            TemeiSuspendareInactivate(stare, context, ref valid);
        }

        /// <summary>
        /// Applies only when the previous state is a detachment. The suspension must then lie
        /// within the detachment period.
        /// </summary>
        private static void ContractDetasat(ContractStareSuspendare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            var detasat = stare.StarePrecedenta as ContractStareDetasare;

            if (detasat == null)
                return;
            // The detachment start is truncated to its date. A suspension starting on the same day
            // at any time therefore passes, while one starting a day earlier fails.
            if (stare.DataInceput < detasat.DataInceput.Date)
            {
                AddInvalid(context, "{validator.Contract.SuspendareDataInceputDetasareDataInceput}", c => c.DataInceput);
                valid = false;
            }
            // A suspension with no end date skips this check and the next one.
            if (stare.DataSfarsit != null && stare.DataSfarsit.Value > detasat.DataSfarsit)
            {
                AddInvalid(context, "{validator.Contract.SuspendareDataSfarsitDetasareDataSfarsit}", c => c.DataSfarsit);
                valid = false;
            }
            if (stare.DataIncetare != null && stare.DataIncetare.Value > detasat.DataSfarsit)
            {
                AddInvalid(context, "{validator.Contract.SuspendareDataIncetareDetasareDataSfarsit}", c => c.DataIncetare);
                valid = false;
            }
        }

        private static void ContracteDeterminateDataSfarsit(
            ContractStareSuspendare stare, 
            NHibernate.Validator.Engine.IConstraintValidatorContext context, 
            ref bool valid)
        {
            // Applies only to fixed-term contracts without an end-date exception. The end date of
            // a permanent or excepted contract is not checked here.
            if (stare.Contract.TipDurata != TipDurata.Determinata || stare.Contract.ExceptieDataSfarsit.HasValue)
                return;

            if (stare.DataSfarsit != null && stare.DataSfarsit > stare.Contract.DataSfarsitContract)
            {
                AddInvalid(context, "{validator.Contract.DataSfarsitSuspendareDataSfarsit}", c => c.DataSfarsit);
                valid = false;
            }
            // The end must fall strictly before the contract start plus three years. A suspension
            // ending exactly three years after the contract start is rejected because the test is
            // >=.
            if (stare.DataSfarsit != null && stare.DataSfarsit >= stare.Contract.DataInceputContract.AddYears(3))
            {
                AddInvalid(context, "{validator.Contract.SuspendareDataSfarsitDeterminatDataSfarsitSuspendare}", c => c.DataSfarsit);
                valid = false;
            }
        }

        /// <summary>
        /// The suspension start must not precede the contract start. It must also not follow its
        /// own end when an end is set.
        /// </summary>
        private static void DataInceput(
            ContractStareSuspendare stare, 
            NHibernate.Validator.Engine.IConstraintValidatorContext context, 
            ref bool valid)
        {
            if (stare.DataInceput < stare.Contract.DataInceputContract)
            {
                AddInvalid(context, "{validator.Contract.DataInceputSuspendareDataInceput}", c => c.DataInceput);
                valid = false;
            }
            if (stare.DataSfarsit != null && stare.DataInceput > stare.DataSfarsit)
            {
                AddInvalid(context, "{validator.Contract.DataInceputSuspendareDataSfarsitSuspendare}", c => c.DataInceput);
                valid = false;
            }
        }

        //Incercarea de a raporta un contract suspendat cu "Art52Alin1LiteraA" "Art6Alin1"
        private static void TemeiSuspendareInactivate(ContractStareSuspendare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            // The function returns early with no error when there is no contract or the contract
            // is Radiat.
            if (stare.Contract == null)
                return;

            if (stare.Contract.Radiat)
                return; //Verificam contractele inactivate
            var lstTemeiLegalRisc = new[] { TemeiSuspendare.Art52Alin1LiteraA, TemeiSuspendare.Art6Alin1};
            if (lstTemeiLegalRisc.Contains(stare.TemeiLegal))
            {
                var lstTipOpContracteAdmise = new[] { 
                        TipOperatie.AnulareSuspendareContract,
                }; //Stari incetare suspendare contracte admise
                // With either of the two listed legal grounds, only a contract whose current
                // operation is AnulareSuspendareContract passes. Any other operation reports
                // TemeiSuspendareInvalidat.
                if (!lstTipOpContracteAdmise.Contains(stare.Contract.TipOperatie))
                {
                    AddInvalid(context, "{validator.Contract.TemeiSuspendareInvalidat}", c => c.TemeiLegal);
                    valid = false;
                }
            }
        }
    }

    /// <summary>
    /// Rules for a detachment. The history checks are in Istoric, and the termination checks run
    /// only when the operation ends the detachment.
    /// </summary>
    internal class ReguliContractDetasare : ValidariContractStare<ContractStareDetasare>
    {
        public override void IsValidRevisal(ContractStareDetasare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            var reguliContract = Resolve<ReguliIstoric>();

            Istoric(stare, context, reguliContract, ref valid);
            
            // In addition to the shared termination checks, the detachment's termination must not
            // come before the termination of an included suspension.
            if (stare.TipOperatie == TipOperatie.IncetareDetasareContract)
            {
                IsValidContractStareDataIncetare(stare, context, reguliContract, new Messages(stare), ref valid);
                //Detasarea se poate incheia si in luna raportarii cu conditia ca sa fie raportata ulterior suspendarii incetate
                if (reguliContract.IsDataIncetareDetasareAnterioaraDateiIncetareSuspendareInclusa(stare.DataIncetare, stare))
                {
                    AddInvalid(context, "{validator.Contract.DataIncetareDetasareAnterioaraDateiIncetareSuspendareInclusa}", st => st.DataIncetare);
                    valid = false;
                }
            }
        }

        /// <summary>
        /// Runs three checks: employer identifier, start date, and end date for fixed-term
        /// contracts.
        /// </summary>
        public override void IsValid(ContractStareDetasare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            Cif(stare, context, ref valid);
            DataInceput(stare, context, ref valid);
            ContracteDeterminateDataSfarsit(stare, context, ref valid);
        }

        private static void Cif(
            ContractStareDetasare stare, 
            NHibernate.Validator.Engine.IConstraintValidatorContext context, 
            ref bool valid)
        {
            // Applies only when the nationality is RomanaSauComunitara. AngajatorCui passes if it
            // is accepted either as a CIF or as a CNP without checksum. The error is attached to
            // Contract.DataInceputContract.
            if (stare.Nationalitate.Cetatenie == Cetatenie.RomanaSauComunitara &&
                !Validari.VerificaCIF(stare.AngajatorCui) && !Validari.VerificaCNPFaraSumaControl(stare.AngajatorCui))
            {
                AddInvalid(context, "{validator.Contract.DetasareAngajatorCuiIncorect}", c => c.Contract.DataInceputContract);
                valid = false;
            }
        }

        /// <summary>
        /// Same start-date rules as for a suspension. Here the end date is compared without a null
        /// guard, and the errors are attached to Contract.DataInceputContract.
        /// </summary>
        private static void DataInceput(
            ContractStareDetasare stare, 
            NHibernate.Validator.Engine.IConstraintValidatorContext context, 
            ref bool valid)
        {
            if (stare.DataInceput < stare.Contract.DataInceputContract)
            {
                AddInvalid(context, "{validator.Contract.DataInceputDetasareDataInceput}", c => c.Contract.DataInceputContract);
                valid = false;
            }
            if (stare.DataInceput > stare.DataSfarsit)
            {
                AddInvalid(context, "{validator.Contract.DataInceputDetasareDataSfarsitDetasare}", c => c.Contract.DataInceputContract);
                valid = false;
            }
        }

        /// <summary>
        /// Same limits as the suspension version for fixed-term contracts without an exception: the
        /// end is no later than the contract end and is before the contract start plus three years.
        /// </summary>
        private static void ContracteDeterminateDataSfarsit(
            ContractStareDetasare stare, 
            NHibernate.Validator.Engine.IConstraintValidatorContext context, 
            ref bool valid)
        {
            if (stare.Contract.TipDurata != TipDurata.Determinata || stare.Contract.ExceptieDataSfarsit.HasValue)
                return;

            if (stare.DataSfarsit > stare.Contract.DataSfarsitContract)
            {
                AddInvalid(context, "{validator.Contract.DataSfarsitDetasareDataSfarsit}", c => c.Contract.DataSfarsitContract);
                valid = false;
            }
            if (stare.DataSfarsit >= stare.Contract.DataInceputContract.AddYears(3))
            {
                AddInvalid(context, "{validator.Contract.DetasareDataContractDataInceputLimitaAni}", c => c.Contract.DataSfarsitContract);
                valid = false;
            }
        }

        /// <summary>
        /// History checks. The start or end must not fall inside a terminated detachment in the
        /// history, and the period must not overlap a terminated suspension. Then the
        /// reactivated-termination check and ValidareDataSfarsit run.
        /// </summary>
        private void Istoric(
            ContractStareDetasare stare, 
            NHibernate.Validator.Engine.IConstraintValidatorContext context, 
            ReguliIstoric reguliContract, 
            ref bool valid)
        {
            // Both dates are tested, and either one hitting a terminated detachment period reports
            // one error on DataInceput.
            if (reguliContract.IsDateInPerioadaDetasareIncetataIstoric(stare.DataInceput) ||
                (               
                    reguliContract.IsDateInPerioadaDetasareIncetataIstoric(stare.DataSfarsit))
                )
            {
                AddInvalid(context, "{validator.Contract.GeneralDatesIntersectsIntervaleDetasareIstoric}", c => c.DataInceput);
                valid = false;
            }
            //Suspendarea si Detasarea nu pot sa se intersecteze daca suspendarea este incetata
            if (reguliContract.DetasareIntersecteazaSuspendariIncetate(stare))
            {
                AddInvalid(context, "{validator.Contract.GeneralDatesIntersectsIntervaleSuspendareIstoric}", st => st.DataInceput);
                valid = false;
            }
            
            reguliContract.IntersecteazaIncetareReactivata(stare, context, ref valid);
            ValidareDataSfarsit(stare, context, reguliContract, ref valid);
        }

        /// <summary>
        /// Shared termination-date checks for any IStareTemporara. Both suspensions and detachments
        /// call it, and messages supplies the keys that differ between them. The shared history
        /// keys are fixed here.
        /// </summary>
        public static void IsValidContractStareDataIncetare(
            IStareTemporara stare,
            NHibernate.Validator.Engine.IConstraintValidatorContext context,
            ReguliIstoric reguliContract,
            Messages messages,
            ref bool valid)
        {
            // Later checks read DataIncetare.Value, so a missing termination date is reported and
            // the method returns at once.
            if (stare.DataIncetare == null)
            {
                AddInvalid(context, messages.DataIncetareNecompletata, c => c.Contract.DataInceputContract);
                valid = false;
                return;
            }
            // Only the date parts are compared, so a start and a termination on the same day pass
            // whatever their times.
            if (stare.DataInceput.Date > stare.DataIncetare.Value.Date)
            {
                AddInvalid(context, messages.DataInceputDataIncetare, c => c.Contract.DataInceputContract);
                valid = false;
            }
            //Suspendarea si Detasarea nu pot sa se intersecteze daca suspendarea este incetata
            if (reguliContract.IsDataIncetareUlterioaraDateiInceputSuspendareIncetata(stare.DataIncetare.Value, stare))
            {
                AddInvalid(context, "{validator.Contract.GeneralDatesIntersectsIntervaleSuspendareIstoric}", st => st.DataIncetare);
                valid = false;
            }
            if (reguliContract.IsDataIncetareUlterioaraDateiInceputDetasareIncetata(stare.DataIncetare.Value, stare))
            {
                AddInvalid(context, "{validator.Contract.GeneralDatesIntersectsIntervaleDetasareIstoric}", st => st.DataIncetare);
                valid = false;
            }
            // Applies to fixed-term contracts with a set end date. Termination is allowed up to
            // the day after the contract end. If the contract ends on day D, a termination on D+1
            // passes and one on D+2 fails.
            if (stare.Contract.TipDurata == TipDurata.Determinata && stare.Contract.DataSfarsitContract.HasValue && stare.DataIncetare.Value.Date > stare.Contract.DataSfarsitContract.Value.AddDays(1).Date)
            {
                AddInvalid(context, messages.DataIncetareDataSfarsit, c => c.DataSfarsit);
                valid = false;
            }
        }

        /// <summary>
        /// Acts only when the operation modifies a detachment. The new end is compared with the end
        /// in the last audited detachment state.
        /// </summary>
        private void ValidareDataSfarsit(
            ContractStareDetasare stare, 
            NHibernate.Validator.Engine.IConstraintValidatorContext context, 
            ReguliIstoric reguliContract,
            ref bool valid)
        {
            if (stare.TipOperatie == TipOperatie.ModificareDetasareContract)
            {
                var ultimaStareDetasare = reguliContract.Ultima<ContractStareDetasareAudit>();
                if (stare.DataSfarsit < ultimaStareDetasare.DataSfarsit)
                {
                    AddInvalid(context, "{validator.Contract.PrelungireDetasareDataSfarsitAnterioara}", c => c.DataSfarsit);
                    valid = false;
                }
                else
                {
                    // The extension limit is the last end plus one day plus six months, and the
                    // limit itself is rejected. If the previous end is E, any new end from E+1
                    // day+6 months onward fails.
                    if (stare.DataSfarsit >= ultimaStareDetasare.DataSfarsit.AddDays(1).AddMonths(6))
                    {
                        AddInvalid(context, "{validator.Contract.PrelungireDetasareMaxim6Luni}", c => c.DataSfarsit);
                        valid = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rules for a termination. IsValid checks it against the contract start, and IsValidRevisal
    /// checks it against the history and the last reactivation.
    /// </summary>
    internal class ReguliContractIncetare : ValidariContractStare<ContractStareIncetare>
    {
        public override void IsValid(ContractStareIncetare entity, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            if (entity.DataIncetare < entity.Contract.DataInceputContract)
            {
                AddInvalid(context, "{validator.Contract.DataIncetareDataInceput}", c => c.DataIncetare);
                valid = false;
            }
        }

        public override void IsValidRevisal(ContractStareIncetare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            var reguliContract = Resolve<ReguliIstoric>();

            // The check fails when ReguliIstoric.DataSfarsitDupaIntervaleIstoric returns false for
            // the termination date.
            if (!reguliContract.DataSfarsitDupaIntervaleIstoric(stare.DataIncetare))
            {
                AddInvalid(context, "{validator.Contract.GeneralDataIncetareMaxDataIstoric}", c => c.DataIncetare);
                valid = false;
            }
            DataIncetareAnterioaraDataReactivare(stare, context, reguliContract, ref valid);
        }

        private void DataIncetareAnterioaraDataReactivare(
            ContractStareIncetare incetare,
            NHibernate.Validator.Engine.IConstraintValidatorContext context,
            ReguliIstoric reguliContract,
            ref bool valid)
        {
            // A null last reactivation means there is nothing to compare, so the check is skipped.
            // A termination on the same date as the reactivation passes, because only strictly
            // earlier dates fail.
            var ultimaStareReactivare = reguliContract.Ultima<ContractStareReactivareAudit>();
            if (ultimaStareReactivare != null && incetare.DataIncetare < ultimaStareReactivare.DataReactivare)
            {
                AddInvalid(context, "{validator.Contract.DataIncetareAnterioaraDataReactivare}", cs => cs.DataIncetare);
                valid = false;
            }
        }
    }

    /// <summary>
    /// Rules for a reactivation. These mirror the termination rule: a reactivation must not precede
    /// the last audited termination.
    /// </summary>
    internal class ReguliContractReactivare : ValidariContractStare<ContractStareReactivare>
    {
        public override void IsValidRevisal(ContractStareReactivare stare, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            var reguliContract = Resolve<ReguliIstoric>();

            DataReactivareAnterioaraDataIncetare(stare, context, reguliContract, ref valid);
        }

        private void DataReactivareAnterioaraDataIncetare(
            ContractStareReactivare reactivare,
            NHibernate.Validator.Engine.IConstraintValidatorContext context,
            ReguliIstoric reguliContract,
            ref bool valid)
        {
            // A null last termination skips the check. A reactivation on the termination date
            // itself passes.
            var ultimaStareIncetare = reguliContract.Ultima<ContractStareIncetareAudit>();
            if (ultimaStareIncetare != null && reactivare.DataReactivare < ultimaStareIncetare.DataIncetare)
            {
                AddInvalid(context, "{validator.Contract.DataReactivareAnterioaraDataIncetare}", cs => cs.DataReactivare);
                valid = false;
            }
        }
    }

    /// <summary>
    /// Rules for a transfer. Only temporary transfers are checked.
    /// </summary>
    internal class ReguliContractMutare : ValidariContractStare<ContractStareMutare>
    {
        public override void IsValid(ContractStareMutare entity, NHibernate.Validator.Engine.IConstraintValidatorContext context, ref bool valid)
        {
            // A temporary transfer needs a legal ground. The check fails when
            // TemeiLegal.IsNullOrEmpty() is true, and other transfer types are not checked.
            if (entity.TipMutare==TipMutare.Temporar && entity.TemeiLegal.IsNullOrEmpty())
            {
                AddInvalid(context, "{validator.TemeiLegalRequired}", cs => cs.TemeiLegal);
                valid = false;
            }
        }
    }
}
