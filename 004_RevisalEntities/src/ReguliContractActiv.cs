/*
 * Checks a Contract for the NHibernate Validator engine by running two rule groups: rules shared
 * by contract type and working-time norm, and date and duration rules. ValidationDefEx registers
 * an instance check that ends up calling IsValid here. Each failing rule reports a message key on
 * one property through AddInvalid and clears its local result, so one call can report many errors.
 * Limits come from ReguliContract constants. Existing contracts are also checked against history
 * through ReguliContract helpers that receive the current Session.
 */
using System;
using NHibernate.Validator.Engine;
using NHibernate.Validator.Cfg.Loquacious;
using System.Linq;

namespace Revisal.Entities
{
    class ReguliContractActiv : ValidationDefEx<Contract>
    {
        public override bool IsValid(Contract entity, IConstraintValidatorContext context)
        {
            // Both groups are evaluated into locals before they are combined, so the date rules
            // still run and add their messages when the common rules fail; writing them as one &&
            // expression would skip the second group.
            var rez = CommonValidations(entity, context);
            var activ = IsValidContractActiv(entity, context);
            rez = rez && activ;
            return rez;
        }
        /// <summary>
        /// Valideaza logica care depinde de tipul de contract si de tipul de norma
        /// </summary>
        private bool CommonValidations(Contract contract, IConstraintValidatorContext context)
        {
            bool rez = true;
            if (contract.TipContract == TipContract.ContractUcenicie && contract.TipDurata == TipDurata.Nedeterminata)
            {
                AddInvalid(context, @"{validator.Contract.BusinessTipUcenicieDurataNedeterminata}", c => c.TipContract);
                rez = false;
            }
            // TipNorma must agree with TimpMunca.Norma in both directions: a full-time contract
            // may not carry a part-time norm, and a part-time contract must carry one.
            if ((contract.TipNorma == TipNorma.Intreaga && contract.TimpMunca.Norma == NormaTimpMunca.TimpPartial) || (contract.TipNorma == TipNorma.TimpPartial && contract.TimpMunca.Norma != NormaTimpMunca.TimpPartial))
            {

                AddInvalid(context, @"{validator.Contract.BusinessTipNormaTimpMuncaNorma}", c => c.TipNorma);
                rez = false;
            }
            // For full-time contracts the daily duration must be empty or zero; for example,
            // Durata 4 with TipNorma.Intreaga is rejected.
            if (contract.TimpMunca.Durata != null && contract.TimpMunca.Durata != 0 && contract.TipNorma == TipNorma.Intreaga)
            {
                AddInvalid(context, @"{validator.Contract.BusinessTimpMuncaDurataNormaIntreaga}", c => c.TimpMunca);
                rez = false;
            }
            // The explicit null test is needed because a lifted comparison of null with 1 is
            // false, so "< 1" alone would let a missing Durata through for part-time contracts.
            if ((contract.TimpMunca.Durata == null || contract.TimpMunca.Durata < 1) && contract.TipNorma == TipNorma.TimpPartial)
            {
                AddInvalid(context, @"{validator.Contract.BusinessTimpMuncaDurataLowerThan1}", c => c.TimpMunca);
                rez = false;
            }
            if (contract.TimpMunca.IntervalTimp != null && contract.TipNorma == TipNorma.Intreaga)
            {
                AddInvalid(context, @"{validator.Contract.BusinessTimpMuncaIntervalTimpNormaIntreaga}", c => c.TimpMunca);
                rez = false;
            }
            if (contract.TimpMunca.IntervalTimp == null && contract.TipNorma == TipNorma.TimpPartial)
            {
                AddInvalid(context, @"{validator.Contract.BusinessTimpMuncaIntervalTimpNormaPartiala}", c => c.TimpMunca);
                rez = false;
            }
            // An indefinite-term contract may have neither an end date nor an end-date exception.
            if (contract.TipDurata == TipDurata.Nedeterminata)
            {
                if (contract.DataSfarsitContract != null || contract.ExceptieDataSfarsit != null)
                {
                    AddInvalid(context, @"{validator.Contract.BusinessNedeterminatDataSfarsitExceptie}", c => c.TimpMunca);
                    rez = false;
                }
            }
            if (String.IsNullOrEmpty(contract.NumarContract))
            {
                AddInvalid(context, @"{validator.notNullNotEmpty}", p => p.NumarContract);
                rez = false;
            }
            // A terminated contract is exempt from the Cor version check below, but it still needs
            // a Cor.
            bool incetat = contract.StareCurenta is ContractStareIncetare;
            if (contract.Cor == null)
            {
                AddInvalid(context, @"{validator.incorrectField}", c => c.Cor);
                rez = false;
            }
            else if (!incetat && contract.Cor.Versiune < 6)
            {
                AddInvalid(context, @"{validator.CorIncorrectVersion}", c => c.Cor);
                rez = false;
            }
            // Counts the employee's active full-time contracts, meaning those whose current state
            // is not a termination.
            int count = 0;
            if (contract.Salariat.Exists)
            {
                //count qi numarul de contracte norma intreaga (cele active)
                count = contract.Salariat.Contracte.Count(c => c.TipNorma == TipNorma.Intreaga && !(c.StareCurenta is ContractStareIncetare));
            }
            // When the contract has not been saved yet and is full-time, it is added to the count.
            // For example, an employee with one active full-time contract plus a new full-time one
            // gives count 2, which is rejected.
            if (!contract.Exists && contract.TipNorma == TipNorma.Intreaga)
            {
                count++;
            }
            if (count > 1)
            {
                this.AddInvalid(context, @"{validator.Contract.BusinessMultipleContracteNormaIntreaga}", c => c.Salariat);
                rez = false;
            }
            // Zero is rejected as well as negative values.
            if (contract.Salariu <= 0)
            {
                this.AddInvalid(context, @"{validator.Contract.BusinessSalariuPositive}", c => c.Salariu);
                rez = false;
            }
            // This rule only applies when a previous state is set. A previous state is accepted
            // only when the current state is a suspension and the previous one is a secondment.
            if (contract.StareCurenta != null && contract.StareCurenta.StarePrecedenta != null)
            {//DACA PUNE STARE PRECEDENTA, TREB SA FIE DE TIP SUSPENDARE SI STARE PRECEDENTA DE TIP DETASARE
                if (!((contract.StareCurenta is ContractStareSuspendare) && (contract.StareCurenta.StarePrecedenta is ContractStareDetasare)))
                {
                    this.AddInvalid(context, @"{validator.Contract.StarePrecedentaInvalida}", c => c.Salariu);
                    rez = false;
                }
            }
            return rez;
        }
        /// <summary>
        /// Date rules: consignment date, fixed-term end dates, temporary-work and apprenticeship
        /// durations, and history bounds for contracts that already exist.
        /// </summary>
        private bool IsValidContractActiv(Contract contract, IConstraintValidatorContext context)
        {
            bool rez = true;
            // The consignment date may not be earlier than the contract date.
            if (contract.DataConsemnare < contract.DataContract)
            {
                AddInvalid(context, @"{validator.Contract.GeneralDataConsemnareDataContract}", c => c.DataContract);
                rez = false;
            }
            if (contract.TipDurata == TipDurata.Determinata)
            {
                // A fixed-term contract needs exactly one of an end date or an end-date exception;
                // this check and the next reject none and both.
                if ((contract.ExceptieDataSfarsit == null) && (contract.DataSfarsitContract == null))
                {
                    AddInvalid(context, @"{validator.Contract.GeneralDataSfarsitNecompletataExceptie}", c => c.DataSfarsitContract);
                    rez = false;
                }
                if ((contract.ExceptieDataSfarsit != null) && (contract.DataSfarsitContract != null))
                {
                    AddInvalid(context, @"{validator.Contract.GeneralDataSfarsitCompletataExceptie}", c => c.DataSfarsitContract);
                    rez = false;
                }
                // These two rules apply only when no exception is used. The end must be strictly
                // after the start, so an end equal to the start fails.
                if ((contract.ExceptieDataSfarsit == null) && (contract.DataSfarsitContract <= contract.DataInceputContract))
                {
                    AddInvalid(context, @"{validator.Contract.GeneralDataSfarsitDataInceput}", c => c.DataSfarsitContract);
                    rez = false;
                }
                // The comparison is >=, so an end exactly PerioadaDeterminataLimitaAni years after
                // the start already fails. Apprenticeship contracts are exempt from this limit and
                // are bounded in months further down.
                if ((contract.ExceptieDataSfarsit == null) && ((contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(ReguliContract.PerioadaDeterminataLimitaAni))) && (contract.TipContract != TipContract.ContractUcenicie))
                {
                    AddInvalid(context, @"{validator.Contract.GeneralPerioadaDeterminataLimitaAni}", c => c.DataSfarsitContract);
                    rez = false;
                }
            }
            // Temporary work uses one year limit when the current state's operation is
            // AdaugareContract and a different limit for any other operation.
            if (contract.TipContract == TipContract.ContractMuncaTemporara)
            {
                if (contract.StareCurenta.TipOperatie == TipOperatie.AdaugareContract)
                {
                    if (contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(ReguliContract.MuncaTemporaraLimitaAniInexistent))
                    {
                        AddInvalid(context, @"{validator.Contract.BusinessTipMuncaTemporaraMuncaTemporaraLimitaAniInexistent}", c => c.TipContract);
                        rez = false;
                    }
                }
                else
                {
                    if (contract.DataSfarsitContract >= contract.DataInceputContract.AddYears(ReguliContract.MuncaTemporaraLimitaAniExistent))
                    {
                        AddInvalid(context, @"{validator.Contract.BusinessTipMuncaTemporaraMuncaTemporaraLimitaAniExistent}", c => c.TipContract);
                        rez = false;
                    }
                }
            }
            // History checks run only for contracts that already exist, and they use the current
            // NHibernate session.
            if (contract.Exists)
            {
                if (!ReguliContract.IsDateLowerThanIntervaleIstoric(contract, contract.DataInceputContract, context, Session))
                {
                    AddInvalid(context, @"{validator.Contract.GeneralDataInceputMinDataIstoric}", c => c.DataInceputContract);
                    rez = false;
                }
                if (contract.TipDurata == TipDurata.Determinata)
                {
                    // The end date is checked against history only when it is used instead of an
                    // end-date exception.
                    if (contract.ExceptieDataSfarsit == null && !ReguliContract.IsDateGreaterThanIntervaleIstoric(contract, contract.DataSfarsitContract, context, Session))
                    {
                        AddInvalid(context, @"{validator.Contract.GeneralDataSfarsitMaxDataIstoric}", c => c.DataSfarsitContract);
                        rez = false;
                    }
                }
            }
            // An apprenticeship must be fixed-term.
            if (contract.TipContract == TipContract.ContractUcenicie && contract.TipDurata != TipDurata.Determinata)
            {
                AddInvalid(context, @"{validator.Contract.GeneralUceniciePerioadaNedeterminata}", c => c.DataSfarsitContract);
                rez = false;
            }
            // Apprenticeship length must fall within the minimum and maximum months. Both bounds
            // are inclusive: an end exactly PerioadaUcenicieLuniMinim months after the start
            // passes.
            if (contract.TipContract == TipContract.ContractUcenicie && contract.DataSfarsitContract < contract.DataInceputContract.AddMonths(ReguliContract.PerioadaUcenicieLuniMinim))
            {
                AddInvalid(context, @"{validator.Contract.GeneralUcenicieMinimLuni}", c => c.DataSfarsitContract);
                rez = false;
            }
            if (contract.TipContract == TipContract.ContractUcenicie && contract.DataSfarsitContract > contract.DataInceputContract.AddMonths(ReguliContract.PerioadaUcenicieLuniMaxim))
            {
                AddInvalid(context, @"{validator.Contract.GeneralUcenicieMaximLuni}", c => c.DataSfarsitContract);
                rez = false;
            }
            return rez;
        }
    }
}
