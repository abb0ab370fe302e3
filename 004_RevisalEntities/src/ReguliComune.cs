/*
 * Validates a Contract against business rules. Each failure is recorded through AddInvalid with a
 * message key and a lambda naming the property to flag, and sets the shared ref flag valid to
 * false, so one pass can report several errors. IsValid runs the common checks and then the date
 * and contract-type checks for active contracts. The common checks include the full-time-norm
 * check against the employee's other contracts. IsValidRevisal builds one ReguliIstoric over the
 * contract's history and passes it to three correction rules. Most helpers are static and take the
 * same contract, context and flag.
 */
using System;
using System.Linq;
using NHibernate.Validator.Engine;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
    /// <summary>
    /// Message keys are written in braces, such as {validator.Contract...}, and each is paired with
    /// a lambda picking the contract property that the error points at.
    /// </summary>
    internal class ReguliComune : Validari<Contract>
    {
        /// <summary>
        /// Year limit used for temporary contracts that are not being added (any operation other
        /// than AdaugareContract), and as the general limit for determinate contracts. An end on or
        /// after the start plus three years is rejected.
        /// </summary>
        public const int MuncaTemporaraLimitaAniExistent = 3;
        /// <summary>
        /// Stricter limit for temporary-work contracts being added. With a start on day S, an end
        /// on S two years later fails and the day before it is the last end accepted.
        /// </summary>
        public const int MuncaTemporaraLimitaAniInexistent = 2;
        /// <summary>
        /// Lower bound in months for apprenticeship contracts, checked in ContractUcenicie as start
        /// plus 6 months minus one day.
        /// </summary>
        public const int PerioadaUcenicieLuniMinim = 6;
        /// <summary>
        /// Upper bound in months for apprenticeship contracts. The end may equal the start plus 36
        /// months but not go past it.
        /// </summary>
        public const int PerioadaUcenicieLuniMaxim = 36;
        /// <summary>
        /// Exact length in months of a disadvantaged-youth contract. The end date must match start
        /// plus 24 months minus one day, with no slack either way.
        /// </summary>
        public const int PerioadaContractIndividualMuncaTineriDezavantajatiLuni = 24;

        private static readonly TipOperatie[] PotAfectaNorma = new[]
                                                                    {
                                                                        TipOperatie.AdaugareContract,
                                                                        TipOperatie.ModificareContract,
                                                                        TipOperatie.CorectieContract,
                                                                        TipOperatie.ReactivareContract,
                                                                        TipOperatie.AnulareIncetareContract,
                                                                        TipOperatie.AnulareTransferContract,
                                                                        TipOperatie.AnulareSchimbareLocMuncaContract,
                                                                        TipOperatie.AnulareSchimbareGestiuneRegistruContract
                                                                    };

        /// <summary>
        /// Runs the shared checks first, then the active-contract checks. Both write into the same
        /// valid flag, so a false set by the first group stays false.
        /// </summary>
        public override void IsValid(Contract entity, IConstraintValidatorContext context, ref bool valid)
        {
            this.CommonValidations(entity, context, ref valid);
            this.IsValidContractActiv(entity, context, ref valid);
        }

        /// <summary>
        /// Builds the history rules once and hands the same ReguliIstoric to three correction
        /// checks. Each of those returns early when the operation does not concern it.
        /// </summary>
        public override void IsValidRevisal(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            var reguliContract = this.CreateReguliContract(contract, context);

            ModificareCorectie(contract, context, reguliContract, ref valid);
            CorectieDataIncetareSuspendare(contract, context, reguliContract, ref valid);
            CorectieDataIncetareDetasare(contract, context, reguliContract, ref valid);
        }


        /// <summary>
        /// Temporary-work contracts being added, with or without the telework clause, get the
        /// two-year limit. After that the full-time norm check runs for every operation, not only
        /// additions.
        /// </summary>
        private static void SiPentruContracteNoiRevisal(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.TipOperatie == TipOperatie.AdaugareContract && contract.TipContract == TipContract.ContractMuncaTemporara)
            {
                // A missing end date makes this lifted comparison false, so no error is raised
                // here. For determinate contracts ContracteDeterminateDataSfarsit reports a
                // missing end.
                if (contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(MuncaTemporaraLimitaAniInexistent))
                {
                    AddInvalid(context, "{validator.Contract.BusinessTipMuncaTemporaraMuncaTemporaraLimitaAniInexistent}", c => c.TipContract);
                    valid = false;
                }
            }

            if (contract.TipOperatie == TipOperatie.AdaugareContract && contract.TipContract == TipContract.ContractMuncaTemporaraClauzaTelemunca)
            {
                if (contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(MuncaTemporaraLimitaAniInexistent))
                {
                    AddInvalid(context, "{validator.Contract.BusinessTipMuncaTemporaraMuncaTemporaraClauzaTelemuncaLimitaAniInexistent}", c => c.TipContract);
                    valid = false;
                }
            }

            NormaIntreaga(contract, context, ref valid);
        }

        /// <summary>
        /// Flags an employee who would have two full-time contracts at once. It applies only to
        /// full-time contracts, and only for the listed operations or for terminating a contract
        /// still in force.
        /// </summary>
        private static void NormaIntreaga(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            // Operations that trigger the check. It includes the suspension operations, which the
            // plain list lacks. A plain IncetareContract is handled by the condition below, and
            // only while the contract is in force.
            var potAfectaNorma = new[]
                                     {
                                         TipOperatie.AdaugareContract,
                                         TipOperatie.ModificareContract,
                                         TipOperatie.CorectieContract,
                                         TipOperatie.ReactivareContract,
                                         TipOperatie.AnulareIncetareContract,
                                         TipOperatie.AnulareTransferContract,
                                         TipOperatie.AnulareSchimbareLocMuncaContract,
                                         TipOperatie.AnulareSchimbareGestiuneRegistruContract,
                                         TipOperatie.IncetareSuspendareContract,
                                         TipOperatie.ModificareSuspendareContract,
                                         TipOperatie.CorectieSuspendareContract,
                                         TipOperatie.AnulareSuspendareContract
                                     };

            if (contract.TipNorma != TipNorma.NormaIntreaga)
            {
                return;
            }

            if (!potAfectaNorma.Contains(contract.TipOperatie) && !(contract.TipOperatie == TipOperatie.IncetareContract && contract.EsteInVigoare()))
            {
                return;
            }

            // Other full-time contracts of the same employee, with this one removed through
            // Except's equality. They are split into those in force and not suspended, and those
            // in force but suspended.
            var altaNormaIntregaInVigoare = contract.Salariat.Contracte.Except(new[] { contract }).Any(
                c => c.TipNorma == TipNorma.NormaIntreaga && c.EsteInVigoare() && !c.Suspendat());

            var altaNormaIntregaSuspendata = contract.Salariat.Contracte.Except(new[] { contract }).Any(
                c => c.TipNorma == TipNorma.NormaIntreaga && c.EsteInVigoare() && c.Suspendat());

            // Ending or annulling the suspension is treated like this contract not being suspended
            // in the first and third conditions below.
            var finalizeazaSuspendarea = contract.TipOperatie == TipOperatie.IncetareSuspendareContract || contract.TipOperatie == TipOperatie.AnulareSuspendareContract;

            // Invalid in three cases. First, another full-time contract is working while this one
            // is not suspended or its suspension is ending. Second, another one is working while
            // this one is suspended and SuspendatNormaIntreagaIncludeAlteNormaIntreaga is false.
            // Third, another full-time contract is suspended, this one is not suspended or is
            // ending its suspension, and IsNormaIntreagaPePerioadaSuspendarilorNormaIntreaga
            // returns false.
            if ((altaNormaIntregaInVigoare && (!contract.Suspendat() || finalizeazaSuspendarea)) ||
                (altaNormaIntregaInVigoare && contract.Suspendat() && !contract.SuspendatNormaIntreagaIncludeAlteNormaIntreaga()) ||
                (altaNormaIntregaSuspendata && (!contract.Suspendat() || finalizeazaSuspendarea) && !contract.IsNormaIntreagaPePerioadaSuspendarilorNormaIntreaga(contract.Suspendat() && !finalizeazaSuspendarea)))
            {
                // The error goes on Salariat because the conflict lies between the employee's
                // contracts rather than in one field.
                AddInvalid(context, "{validator.Contract.BusinessMultipleContracteNormaIntreaga}", c => c.Salariat);
                valid = false;
            }
        }

        /// <summary>
        /// Each IsValidRevisal call gets a fresh ReguliIstoric from Resolve and attaches an
        /// Intervale built from this contract and the current Session.
        /// </summary>
        private ReguliIstoric CreateReguliContract(Contract contract, IConstraintValidatorContext context)
        {
            var reguliContract = this.Resolve<ReguliIstoric>();
            reguliContract.Intervale = new Intervale(contract, this.Session, null);

            return reguliContract;
        }

        /// <summary>
        /// Runs only when a secondment end is being corrected. It checks the corrected end against
        /// the last ended secondment, the contract's start and end, and two history rules in
        /// ReguliIstoric.
        /// </summary>
        private static void CorectieDataIncetareDetasare(Contract contract, IConstraintValidatorContext context, ReguliIstoric reguliContract, ref bool valid)
        {
            if (!contract.EsteCorectieIncetareDetasare())
            {
                return;
            }

            // .Value throws InvalidOperationException when DataIncetareDetasare is null. This line
            // runs only after EsteCorectieIncetareDetasare has returned true.
            var dataIncetareDetasare = contract.StareCurenta.DataIncetareDetasare.Value;
            var ultimaDetasareIncetata = reguliContract.UltimaDetasareIncetata();

            // The corrected end cannot fall before the start of that last ended secondment.
            if (dataIncetareDetasare < ultimaDetasareIncetata.DataInceput)
            {
                AddInvalid(context, "{validator.Contract.IncetareDetasareDataInceputDataIncetare}", c => c.StareCurenta.DataIncetareDetasare);
                valid = false;
            }

            // The corrected end also cannot precede the contract's own start, and this error is
            // reported on DataInceputContract.
            if (contract.DataInceputContract > dataIncetareDetasare)
            {
                AddInvalid(context, "{validator.Contract.DataIncetareDetasareDataInceput}", c => c.DataInceputContract);
                valid = false;
            }

            // Secondment may end at most one day after the contract end, as when it is ended.
            if (contract.DataSfarsitContract != null && contract.DataSfarsitContract.Value.AddDays(1).Date < dataIncetareDetasare)
            {
                AddInvalid(context, "{validator.Contract.DataIncetareDetasareDataSfarsitContract}", c => c.DataSfarsitContract);
                valid = false;
            }

            if (reguliContract.IsDataIncetareUlterioaraDateiInceputSuspendareIncetata(dataIncetareDetasare, ultimaDetasareIncetata))
            {
                AddInvalid(context, "{validator.Contract.DataIncetareDetasareUlterioaraDateiInceputSuspendareIncetata}", c => c.StareCurenta.DataIncetareDetasare);
                valid = false;
            }

            if (reguliContract.IsDataIncetareDetasareAnterioaraDateiIncetareSuspendareInclusa(dataIncetareDetasare, (ContractStareDetasare)ultimaDetasareIncetata.GetOriginal(null)))
            {
                AddInvalid(context, "{validator.Contract.DataIncetareDetasareAnterioaraDateiIncetareSuspendareInclusa}", c => c.StareCurenta.DataIncetareDetasare);
                valid = false;
            }
        }

        /// <summary>
        /// Same pattern as the secondment check, applied to a corrected suspension end: start and
        /// contract-bound checks first, then two history checks through ReguliIstoric.
        /// </summary>
        private static void CorectieDataIncetareSuspendare(Contract contract, IConstraintValidatorContext context, ReguliIstoric reguliContract, ref bool valid)
        {
            if (!contract.EsteCorectieIncetareSuspendare())
            {
                return;
            }

            // .Value throws InvalidOperationException when DataIncetareSuspendare is null. This is
            // reached only after EsteCorectieIncetareSuspendare has returned true.
            var dataIncetareSuspendare = contract.StareCurenta.DataIncetareSuspendare.Value;
            var ultimaSuspendareIncetata = reguliContract.UltimaSuspendareIncetata();

            if (dataIncetareSuspendare < ultimaSuspendareIncetata.DataInceput)
            {
                AddInvalid(context, "{validator.Contract.IncetareSuspendareDataInceputDataIncetare}", c => c.StareCurenta.DataIncetareSuspendare);
                valid = false;
            }

            if (contract.DataInceputContract > dataIncetareSuspendare)
            {
                AddInvalid(context, "{validator.Contract.DataIncetareSuspendareDataInceput}", c => c.DataInceputContract);
                valid = false;
            }

            // The bound is midnight of the day after the contract end. With an end on day D, any
            // time on D+1 or earlier passes and D+2 fails. A null end date skips the check.
            if (contract.DataSfarsitContract != null && contract.DataSfarsitContract.Value.AddDays(1).Date < dataIncetareSuspendare)
            {
                AddInvalid(context, "{validator.Contract.DataIncetareSuspendareDataSfarsitContract}", c => c.DataSfarsitContract);
                valid = false;
            }

            if (reguliContract.IsDataIncetareUlterioaraDateiInceputDetasareIncetata(dataIncetareSuspendare, ultimaSuspendareIncetata))
            {
                AddInvalid(context, "{validator.Contract.DataIncetareSuspendareUlterioaraDateiInceputDetasareIncetata}", c => c.StareCurenta.DataIncetareSuspendare);
                valid = false;
            }

            if (reguliContract.IsDataIncetareUlterioaraDateiInceputSuspendareIncetata(dataIncetareSuspendare, ultimaSuspendareIncetata))
            {
                AddInvalid(context, "{validator.Contract.DataIncetareSuspendareUlterioaraDateiInceputSuspendareIncetata}", c => c.StareCurenta.DataIncetareSuspendare);
                valid = false;
            }
        }

        /// <summary>
        /// Runs only for ModificareContract and CorectieContract. The start must agree with the
        /// history intervals, and a determinate end without an exception must pass
        /// DataSfarsitDupaIntervaleIstoric. A modification also cannot be recorded inside an ended
        /// suspension or secondment.
        /// </summary>
        private static void ModificareCorectie(Contract contract, IConstraintValidatorContext context, ReguliIstoric reguliContract, ref bool valid)
        {
            if (contract.TipOperatie != TipOperatie.CorectieContract && contract.TipOperatie != TipOperatie.ModificareContract)
            {
                return;
            }

            // DataInceputIntervaleIstoric reports through the same context and flag itself, so no
            // AddInvalid follows it here.
            reguliContract.DataInceputIntervaleIstoric(contract.DataInceputContract, context, ref valid);

            if (contract.TipDurata == TipDurata.Determinata)
            {
                if (!contract.ExceptieDataSfarsit.HasValue && contract.DataSfarsitContract != null)
                {
                    // The day after the end is tested, so an end on day D is checked as D+1
                    // against the history intervals.
                    if (!reguliContract.DataSfarsitDupaIntervaleIstoric(contract.DataSfarsitContract.Value.AddDays(1)))
                    {
                        AddInvalid(context, "{validator.Contract.GeneralDataSfarsitMaxDataIstoric}", c => c.DataSfarsitContract);
                        valid = false;
                    }
                }
            }

            // These two checks apply to modifications only. Corrections may fall inside an ended
            // suspension or secondment.
            if (contract.TipOperatie == TipOperatie.ModificareContract)
            {
                if (reguliContract.IsDateInPerioadaSuspendareIncetataIstoric(contract.DataConsemnare))
                {
                    AddInvalid(context, "{validator.Contract.ModificareContractInCadrulUnuiIntervalDeSuspendare}", c => c.DataConsemnare);
                    valid = false;
                }

                if (reguliContract.IsDateInPerioadaDetasareIncetataIstoric(contract.DataConsemnare))
                {
                    AddInvalid(context, "{validator.Contract.ModificareContractInCadrulUnuiIntervalDeDetasare}", c => c.DataConsemnare);
                    valid = false;
                }
            }
        }

        /// <summary>
        /// Checks every contract gets, whatever its operation: the sub-rules in fixed order, then
        /// salary and the preceding state. The returned value is the same flag written through ref.
        /// </summary>
        private bool CommonValidations(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            SiPentruContracteNoiRevisal(contract, context, ref valid);
            TipDurataNedeterminata(contract, context, ref valid);
            TipNormaTimpMunca(contract, context, ref valid);
            NumarContract(contract, context, ref valid);
            Cor(contract, context, ref valid);
            // Zero is refused as well as negative amounts.
            if (contract.Salariu <= 0)
            {
                AddInvalid(context, "{validator.Contract.BusinessSalariuPositive}", c => c.Salariu);
                valid = false;
            }

            // StareCurenta is dereferenced here without a null check, so a current state must
            // already be attached.
            if (!contract.StareCurenta.StarePrecedentaValida())
            {
                AddInvalid(context, "{validator.Contract.StarePrecedentaInvalida}", c => c.StareCurenta.StarePrecedenta);
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// A null Cor is reported and the method returns at once, so the version check never
        /// dereferences it.
        /// </summary>
        private static void Cor(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.Cor == null)
            {
                AddInvalid(context, "{validator.incorrectField}", c => c.Cor);
                valid = false;
                return;
            }

            // Only contracts still in force must use Cor version 10. For contracts out of force
            // the version is not checked.
            if (contract.EsteInVigoare() && contract.Cor.Versiune != 10)
            {
                AddInvalid(context, "{validator.CorIncorrectVersion}", c => c.Cor);
                valid = false;
            }
        }

        private static void NumarContract(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            // An empty number is reported and checking goes on. The next check guards itself
            // against the empty case.
            if (Utils.IsNullOrEmpty(contract.NumarContract))
            {
                AddInvalid(context, "{validator.notNullNotEmpty}", c => c.NumarContract);
                valid = false;
            }

            // The emptiness guard keeps Contains from running on a null number. Commas are refused
            // only for contracts in force.
            if (!Utils.IsNullOrEmpty(contract.NumarContract) && contract.EsteInVigoare() && contract.NumarContract.Contains(','))
            {
                AddInvalid(context, "{validator.Contract.NumarContractCuVirgula}", n => n.NumarContract);
                valid = false;
            }

            // This check and the next use the same message key, so both can add it for the same
            // contract.
            if (contract.TrebuieCorectatNumarulContractului())
            {
                AddInvalid(context, "{validator.Contract.InvalidNumber}", c => c.NumarContract);
                valid = false;
            }

            if (contract.TrebuieCorectatNumarulContractuluiTemeiSuspendareInvalidat())
            {
                // Suspension correction, modification and annulment are exempt from the second
                // invalid-number check.
                var exceptie = new[]
                {
                    TipOperatie.CorectieSuspendareContract,
                    TipOperatie.ModificareSuspendareContract,
                    TipOperatie.AnulareSuspendareContract
                };

                if (!exceptie.Contains(contract.TipOperatie))
                {
                    AddInvalid(context, "{validator.Contract.InvalidNumber}", c => c.NumarContract);
                    valid = false;
                }
            }
        }

        /// <summary>
        /// Indefinite contracts exclude apprenticeship and disadvantaged-youth types, and must
        /// carry neither an end date nor an end-date exception.
        /// </summary>
        private static void TipDurataNedeterminata(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.TipDurata != TipDurata.Nedeterminata)
            {
                return;
            }

            if (contract.TipContract == TipContract.ContractUcenicie)
            {
                AddInvalid(context, "{validator.Contract.BusinessTipUcenicieDurataNedeterminata}", c => c.TipContract);
                valid = false;
            }

            if (contract.TipContract == TipContract.ContractIndividualMuncaTineriDezavantajati)
            {
                AddInvalid(context, "{validator.Contract.BusinessTipCIMTineriDezavantajatiDurataNedeterminata}", c => c.TipContract);
                valid = false;
            }

            // The error is attached to TimpMunca, not to the date fields.
            if (contract.DataSfarsitContract != null || contract.ExceptieDataSfarsit != null)
            {
                AddInvalid(context, "{validator.Contract.BusinessNedeterminatDataSfarsitExceptie}", c => c.TimpMunca);
                valid = false;
            }
        }

        /// <summary>
        /// TipNorma must agree with TimpMunca.Norma, Durata and IntervalTimp. TimpMunca is
        /// dereferenced without a null check. For example, TimpPartial with norm TimpPartial,
        /// Durata 4 and an interval passes. NormaIntreaga with Durata 0 and no interval passes too.
        /// </summary>
        private static void TipNormaTimpMunca(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if ((contract.TipNorma == TipNorma.NormaIntreaga && (contract.TimpMunca.Norma == NormaTimpMunca.TimpPartial || contract.TimpMunca.Norma == NormaTimpMunca.TimpOUG132)) ||
                (contract.TipNorma == TipNorma.TimpPartial && contract.TimpMunca.Norma != NormaTimpMunca.TimpPartial) ||
                (contract.TipNorma == TipNorma.NormaOUG132 && contract.TimpMunca.Norma != NormaTimpMunca.TimpOUG132))
            {
                AddInvalid(context, "{validator.Contract.BusinessTipNormaTimpMuncaNorma}", c => c.TipNorma);
                valid = false;
            }

            // For a full norm, Durata may be null or 0. Any other value is rejected.
            if (contract.TimpMunca.Durata != null && contract.TimpMunca.Durata != 0 && contract.TipNorma == TipNorma.NormaIntreaga)
            {
                AddInvalid(context, "{validator.Contract.BusinessTimpMuncaDurataNormaIntreaga}", c => c.TimpMunca);
                valid = false;
            }

            // A null Durata is rejected for partial and OUG132 norms, since the null test is part
            // of the condition, as is any value below 1.
            if ((contract.TimpMunca.Durata == null || contract.TimpMunca.Durata < 1) && (contract.TipNorma == TipNorma.TimpPartial || contract.TipNorma == TipNorma.NormaOUG132))
            {
                AddInvalid(context, "{validator.Contract.BusinessTimpMuncaDurataLowerThan1}", c => c.TimpMunca);
                valid = false;
            }

            if (contract.TimpMunca.IntervalTimp != null && contract.TipNorma == TipNorma.NormaIntreaga)
            {
                AddInvalid(context, "{validator.Contract.BusinessTimpMuncaIntervalTimpNormaIntreaga}", c => c.TimpMunca);
                valid = false;
            }

            if (contract.TimpMunca.IntervalTimp == null && (contract.TipNorma == TipNorma.TimpPartial || contract.TipNorma == TipNorma.NormaOUG132))
            {
                AddInvalid(context, "{validator.Contract.BusinessTimpMuncaIntervalTimpNormaPartiala}", c => c.TimpMunca);
                valid = false;
            }
        }

        /// <summary>
        /// Checks for contracts in force: the recording date first, then the end-date and
        /// type-specific rules, all sharing the flag.
        /// </summary>
        private bool IsValidContractActiv(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            // A recording date before the contract date is refused. Equal dates pass.
            if (contract.DataConsemnare < contract.DataContract)
            {
                AddInvalid(context, "{validator.Contract.GeneralDataConsemnareDataContract}", c => c.DataContract);
                valid = false;
            }

            ContracteDeterminateDataSfarsit(contract, context, ref valid);
            ContractTemporar(contract, context, ref valid);
            ContractTemporarClauzaTelemunca(contract, context, ref valid);
            ContractUcenicie(contract, context, ref valid);
            ContractIndividualMuncaTineriDezavantajati(contract, context, ref valid);
            return valid;
        }

        /// <summary>
        /// Temporary contracts not being added get the three-year limit, against two for new ones.
        /// A missing end makes the comparison false.
        /// </summary>
        private static void ContractTemporar(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.TipOperatie != TipOperatie.AdaugareContract && contract.TipContract == TipContract.ContractMuncaTemporara)
            {
                if (contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(MuncaTemporaraLimitaAniExistent))
                {
                    AddInvalid(context, "{validator.Contract.BusinessTipMuncaTemporaraMuncaTemporaraLimitaAniExistent}", c => c.TipContract);
                    valid = false;
                }
            }
        }

        /// <summary>
        /// Same three-year rule for temporary contracts with the telework clause, with its own
        /// message key.
        /// </summary>
        private static void ContractTemporarClauzaTelemunca(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.TipOperatie != TipOperatie.AdaugareContract && contract.TipContract == TipContract.ContractMuncaTemporaraClauzaTelemunca)
            {
                if (contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(MuncaTemporaraLimitaAniExistent))
                {
                    AddInvalid(context, "{validator.Contract.BusinessTipMuncaTemporaraMuncaTemporaraClauzaTelemuncaLimitaAniExistent}", c => c.TipContract);
                    valid = false;
                }
            }
        }

        /// <summary>
        /// Apprenticeship contracts must be determinate and last between 6 and 36 months. A null
        /// end skips both range checks, because the lifted comparisons are false.
        /// </summary>
        private static void ContractUcenicie(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.TipContract != TipContract.ContractUcenicie)
            {
                return;
            }

            if (contract.TipDurata != TipDurata.Determinata)
            {
                AddInvalid(context, "{validator.Contract.GeneralUceniciePerioadaNedeterminata}", c => c.DataSfarsitContract);
                valid = false;
            }

            // Minimum is start plus 6 months minus one day. A start on the 1st of a month needs an
            // end no earlier than the last day of the sixth month, counting the start month.
            if (contract.DataSfarsitContract < contract.DataInceputContract.AddMonths(PerioadaUcenicieLuniMinim).AddDays(-1))
            {
                AddInvalid(context, "{validator.Contract.GeneralUcenicieMinimLuni}", c => c.DataSfarsitContract);
                valid = false;
            }

            // Since ContracteDeterminateDataSfarsit skips apprenticeships, this is their only
            // upper bound. An end exactly 36 months after the start passes, and one day more
            // fails.
            if (contract.DataSfarsitContract > contract.DataInceputContract.AddMonths(PerioadaUcenicieLuniMaxim))
            {
                AddInvalid(context, "{validator.Contract.GeneralUcenicieMaximLuni}", c => c.DataSfarsitContract);
                valid = false;
            }
        }

        /// <summary>
        /// Disadvantaged-youth contracts cannot use the OUG132 norm, must be determinate, and must
        /// last exactly 24 months.
        /// </summary>
        private static void ContractIndividualMuncaTineriDezavantajati(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.TipContract != TipContract.ContractIndividualMuncaTineriDezavantajati)
            {
                return;
            }

            if (contract.TipNorma == TipNorma.NormaOUG132)
            {
                AddInvalid(context, "{validator.Contract.BusinessTipCIMTineriDezavantajatiNormaOUG132}", c => c.TipNorma);
                valid = false;
            }

            if (contract.TipDurata != TipDurata.Determinata)
            {
                AddInvalid(context, "{validator.Contract.BusinessTipCIMTineriDezavantajatiDurataNedeterminata}", c => c.DataSfarsitContract);
                valid = false;
            }

            // A start on the 1st of a month needs an end on the last day of the preceding month
            // two years later. A null end also fails, since lifted != with one null side is true.
            if (contract.DataSfarsitContract != contract.DataInceputContract.AddMonths(PerioadaContractIndividualMuncaTineriDezavantajatiLuni).AddDays(-1))
            {
                AddInvalid(context, "{validator.Contract.GeneralContractIndividualMuncaTineriDezavantajatiDurataLuni}", c => c.DataSfarsitContract);
                valid = false;
            }
        }

        /// <summary>
        /// Determinate contracts need either an end date or an end-date exception, never both.
        /// Without an exception, the end must not precede the start and must stay under three
        /// years.
        /// </summary>
        private static void ContracteDeterminateDataSfarsit(Contract contract, IConstraintValidatorContext context, ref bool valid)
        {
            if (contract.TipDurata != TipDurata.Determinata)
            {
                return;
            }

            if (!contract.ExceptieDataSfarsit.HasValue)
            {
                if (contract.DataSfarsitContract == null)
                {
                    AddInvalid(context, "{validator.Contract.GeneralDataSfarsitNecompletataExceptie}", c => c.DataSfarsitContract);
                    valid = false;
                }

                // A null end skips this comparison, because the lifted operator returns false; the
                // check above has already reported it.
                if (contract.DataSfarsitContract < contract.DataInceputContract)
                {
                    AddInvalid(context, "{validator.Contract.GeneralDataSfarsitDataInceput}", c => c.DataSfarsitContract);
                    valid = false;
                }

                // Apprenticeship and youth contracts are left out because their own methods set 36
                // and 24 month limits.
                if (contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(MuncaTemporaraLimitaAniExistent) &&
                    contract.TipContract != TipContract.ContractUcenicie &&
                    contract.TipContract != TipContract.ContractIndividualMuncaTineriDezavantajati)
                {
                    AddInvalid(context, "{validator.Contract.GeneralPerioadaDeterminataLimitaAni}", c => c.DataSfarsitContract);
                    valid = false;
                }
            }
            else if (contract.DataSfarsitContract.HasValue)
            {
                // With an exception set, the end date must stay empty.
                AddInvalid(context, "{validator.Contract.GeneralDataSfarsitCompletataExceptie}", c => c.DataSfarsitContract);
                valid = false;
            }
        }
    }
}
