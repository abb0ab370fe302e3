/*
 * Defines reusable LINQ expression predicates over a Contract's current state, Radiat flag,
 * contract number, Cor version and end dates, so they can be passed to NHibernate queries. It also
 * compiles several of them once into delegates, exposed as extension methods for in-memory checks.
 * Composite predicates are built from simpler ones with And/Or at static initialization, which
 * runs in textual order, so a predicate must be declared before any field that combines it. The
 * remaining helpers create a new active contract, reset a contract's state, look for duplicates in
 * the database, and compare full-time contracts of the same employee against suspension intervals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Linq;

namespace Revisal.Entities
{
    public static class Contracte
    {
        /// <summary>
        /// States that count as "in force". Incetare is absent, so ended contracts never match
        /// InVigoare even when not Radiat.
        /// </summary>
        private static readonly IEnumerable<ContractStareCod> StariInVigoare = new[]
            {
                ContractStareCod.Activ,
                ContractStareCod.Suspendare,
                ContractStareCod.Detasare
            };

        /// <summary>
        /// Expression InVigoare:
        /// <code>
        /// c => !c.Radiat && StariInVigoare.Contains(c.StareCurenta.Tip)
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> InVigoare = c => !c.Radiat && StariInVigoare.Contains(c.StareCurenta.Tip);
        
        /// <summary>
        /// Expression Active:
        /// <code>
        /// c => c.StareCurenta.Tip == ContractStareCod.Activ
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> Active = InStarea(ContractStareCod.Activ);

        /// <summary>
        /// Expression Detasate:
        /// <code>
        /// c => c.StareCurenta.Tip == ContractStareCod.Detasare
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> Detasate = InStarea(ContractStareCod.Detasare);

        /// <summary>
        /// Built the same way as Active. Incetate is not compiled below, so it is only usable
        /// inside queries.
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> Suspendate = InStarea(ContractStareCod.Suspendare);
        public static readonly Expression<Func<Contract, bool>> Incetate = InStarea(ContractStareCod.Incetare);


        /// <summary>
        /// The parameter is captured by the lambda, so each call yields a separate expression bound
        /// to that value; InStarea(ContractStareCod.Incetare) matches only contracts whose
        /// StareCurenta.Tip equals Incetare.
        /// </summary>
        public static Expression<Func<Contract, bool>> InStarea(ContractStareCod stare)
        {
            return (c => c.StareCurenta.Tip == stare);
        }

        /// <summary>
        /// Returneaza true daca este in stare activa
        /// </summary>
        public static bool Activ(this Contract contract)
        {
            // Uses the delegate compiled once from Active. A contract whose StareCurenta is null
            // throws NullReferenceException here instead of returning false.
            return active(contract);
        }
        /// <summary>
        /// Expression Reactivate:
        /// <code>
        /// c => c.Active() && c.StareCurenta is ContractStareReactivare
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> Reactivate = Active.And(c => c.StareCurenta is ContractStareReactivare);

        /// <summary>
        /// Expression DeSuspendat:
        /// <code>
        /// c => c.Active() || c.Detasate()
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> DeSuspendat = Active.Or(Detasate);

        /// <summary>
        /// Same condition as DeSuspendat: the current state is Activ or Detasare.
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> DeModificat = Active.Or(Detasate);
        
        /// <summary>
        /// Expression DeCorectatNumarContract:
        /// <code>
        /// c => c.NumarContract.StartsWith("{")
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> DeCorectatNumarContract = c => c.NumarContract.StartsWith("{");
        /// <summary>
        /// Expression DeCorectatNumarContractTemeiSuspendareInvalidat:
        /// <code>
        /// c => c.NumarContract.StartsWith("}")
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> DeCorectatNumarContractTemeiSuspendareInvalidat = c => c.NumarContract.StartsWith("}");
        /// <summary>
        /// Expression DeUpdatatCor:
        /// <code>
        /// c => c.EsteInVigoare() && c.Cor.Versiune == 9
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> DeUpdatatCor = InVigoare.And(c => c.Cor.Versiune == 9);
        /// <summary>
        /// Expression DeCorectatIncetareSuspendare:
        /// <code>
        /// c => c.DeSuspendat() && c.StareCurenta.DataIncetareSuspendare != null
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> DeCorectatIncetareSuspendare = DeSuspendat.And(c => c.StareCurenta.DataIncetareSuspendare != default(DateTime?));
        /// <summary>
        /// Expression DeCorectatIncetareDetasare:
        /// <code>
        /// c => (c.Active() || c.Suspendat()) && c.StareCurenta.DataIncetareDetasare != null
        /// </code>
        /// </summary>
        public static readonly Expression<Func<Contract, bool>> DeCorectatIncetareDetasare = Active.Or(Suspendate).And(c => c.StareCurenta.DataIncetareDetasare != default(DateTime?));

        #region Compiled versions

        /// <summary>
        /// Each expression is compiled once when the class is initialized, so the extension methods
        /// below do not recompile per call. These delegates run in memory, so navigations such as
        /// StareCurenta and Cor must be non-null or they throw.
        /// </summary>
        static readonly Func<Contract, bool> active = Active.Compile();
        static readonly Func<Contract, bool> esteInVigoare = InVigoare.Compile();
        static readonly Func<Contract, bool> trebuieUpdatatCor = DeUpdatatCor.Compile();
        static readonly Func<Contract, bool> sePoateCorectaIncetareSuspendare = DeCorectatIncetareSuspendare.Compile();
        static readonly Func<Contract, bool> sePoateCorectaIncetareDetasare = DeCorectatIncetareDetasare.Compile();
        static readonly Func<Contract, bool> trebuieCorectatNumarulContractului = DeCorectatNumarContract.Compile();
        static readonly Func<Contract, bool> trebuieCorectatNumarulContractuluiTemeiSuspendareInvalidat = DeCorectatNumarContractTemeiSuspendareInvalidat.Compile();
        static readonly Func<Contract, bool> sePoateSuspenda = DeSuspendat.Compile();
        static readonly Func<Contract, bool> suspendate = Suspendate.Compile();

        /// <summary>
        /// True only when the contract is not Radiat, its state is Activ, Suspendare or Detasare,
        /// and Cor.Versiune equals 9.
        /// </summary>
        public static bool TrebuieUpdatatCor(this Contract contract)
        {
            return trebuieUpdatatCor(contract);
        }

        /// <summary>
        /// Checks the "{" prefix. A null NumarContract throws in memory rather than returning
        /// false.
        /// </summary>
        public static bool TrebuieCorectatNumarulContractului(this Contract contract)
        {
            return trebuieCorectatNumarulContractului(contract);
        }
        /// <summary>
        /// Same as the previous check but for the "}" prefix.
        /// </summary>
        public static bool TrebuieCorectatNumarulContractuluiTemeiSuspendareInvalidat(this Contract contract)
        {
            return trebuieCorectatNumarulContractuluiTemeiSuspendareInvalidat(contract);
        }

        /// <summary>
        /// True when the state is Activ or Suspendare and DataIncetareDetasare has a value.
        /// </summary>
        public static bool SePoateCorectaIncetareDetasare(this Contract contract)
        {
            return sePoateCorectaIncetareDetasare(contract);
        }

        /// <summary>
        /// True when the state is Activ or Detasare and DataIncetareSuspendare has a value.
        /// </summary>
        public static bool SePoateCorectaIncetareSuspendare(this Contract contract)
        {
            return sePoateCorectaIncetareSuspendare(contract);
        }

        public static bool EsteInVigoare(this Contract contract)
        {
            return esteInVigoare(contract);
        }

        public static bool SePoateSuspenda(this Contract contract)
        {
            return sePoateSuspenda(contract);
        }
        /// <summary>
        /// Looks only at the current state type; unlike EsteInVigoare it ignores Radiat, so a
        /// Radiat suspended contract still returns true.
        /// </summary>
        public static bool Suspendat(this Contract contract)
        {
            return suspendate(contract);
        }

        #endregion

        /// <summary>
        /// New entities come from NhConfiguration.Get. The active state and the contract are linked
        /// in both directions before the contract is returned, and the operation is marked as
        /// AdaugareContract.
        /// </summary>
        public static Contract CreateContract()
        {
            var contract = NhConfiguration.Get<Contract>();
            var stare = NhConfiguration.Get<ContractStareActiv>();
            stare.Contract = contract;
            contract.StareCurenta = stare;
            contract.Cor = NhConfiguration.Get<Cor>();
            contract.SetTipOperatie(TipOperatie.AdaugareContract);
            return contract;
        }

        /// <summary>
        /// Exista unele stari care au o perioada - data inceput si data sfarsit.
        /// Prin data incetare intelegem data sfarsit la care face referire autoritatea
        /// </summary>
        public static void CorecteazaDataIncetare(this IStareTemporaraAudit stare, DateTime? dataIncetare)
        {
            // A null argument leaves the existing DataIncetare unchanged, so this method can set
            // the end date but never clear it.
            if(dataIncetare == null) return;
            stare.DataIncetare = dataIncetare;
        }
        /// <summary>
        /// Delegates the interval construction to IntervaleStari, built over the supplied audit
        /// entries.
        /// </summary>
        public static IList<TStare> GetIntervale<TStare>(List<ContractStareAudit> stariAudit) where TStare : IStareTemporaraAudit, new()
        {
            return new IntervaleStari<TStare>(stariAudit).GetIntervale();
        }

        
        public static void ReseteazaStare(this Contract contract, ISession session)
        {
            // The audit runs before the reset. The state object returned by the reset is then
            // deleted through the same session.
            Utils.Audit(contract, session);
            var stare = contract.ReseteazaStare();
            session.Delete(stare);
        }

        public static bool ExistsInDatabase(this Contract contract, ISession session)
        {
            // Executed as a database query. Excluding the contract's own Id keeps an already saved
            // contract from matching itself; a match means another contract shares both number and
            // date.
            return session.Query<Contract>().Any(
                c => c.NumarContract == contract.NumarContract && c.DataContract == contract.DataContract && c.Id != contract.Id);
        }

        /// <summary>
        /// Returns true only in this case: the contract is full-time and not suspended, the
        /// employee has no other in-force, non-suspended full-time contract, and at least one other
        /// non-Radiat suspended full-time contract exists whose suspension covers this contract's
        /// start. Example: a suspension starting on day 1 with no end and this contract starting on
        /// day 10 gives true.
        /// </summary>
        public static bool IsNormaIntreagaPePerioadaSuspendarilorNormaIntreaga(this Contract contract, bool isContractSuspendat)
        {
            if (contract.TipNorma != TipNorma.NormalIntreaga)
                return false;

            if (isContractSuspendat)
                return false;

            // Except removes this contract from the employee's list using the default equality of
            // Contract.
            var alteContracte = contract.Salariat.Contracte.Except(new[] { contract });
            var existaContractCuNormaSiNecontractat = alteContracte.Any(c => c.TipNorma == TipNorma.NormalIntreaga && c.EsteInVigoare() && !c.Suspendat());
            if (existaContractCuNormaSiNecontractat)
                return false;

            var alteContractSuspendateNormaIntreaga = alteContracte.Where(c => c.TipNorma == TipNorma.NormalIntreaga && c.Suspendat() && !c.Radiat);
            // When there are no other suspended full-time contracts the method falls through and
            // returns false. Otherwise every one of them must cover the start date.
            if (alteContractSuspendateNormaIntreaga.Count() > 0)
            {
                foreach (var alt in alteContractSuspendateNormaIntreaga)
                {
                    if (!IsContractNormaIntreagaInSuspendareNormaIntreaga(contract, alt))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Callers pass only contracts for which Suspendat() is true. A current state that is not a
        /// ContractStareSuspendare would make the cast yield null and throw on the next line.
        /// </summary>
        private static bool IsContractNormaIntreagaInSuspendareNormaIntreaga(Contract contract, Contract contractSuspendat)
        {
            var stareSuspendare = (contractSuspendat.StareCurenta as ContractStareSuspendare);
            // A missing DataSfarsit means an open-ended suspension, so Utils.MaxDateValue is used
            // as the end.
            DateTime sfarsitContract = stareSuspendare.DataSfarsit ?? Utils.MaxDateValue;
            // Both ends are inclusive: a start equal to DataInceput or to DataSfarsit counts as
            // covered.
            bool suspendareAcopera = stareSuspendare.DataInceput <= contract.DataInceputContract && contract.DataInceputContract <= sfarsitContract;
            return suspendareAcopera;
        }


        /// <summary>
        /// The reverse check. Contracts that are not suspended, or not full-time, pass trivially.
        /// Otherwise every other in-force, non-suspended full-time contract of the employee must
        /// start inside this contract's suspension interval; with no such contracts the result is
        /// true.
        /// </summary>
        public static bool SuspendatNormaIntreagaIncludeAlteNormaIntreaga(this Contract contract)
        {
            if (!contract.Suspendat())
                return true;

            if (contract.TipNorma != TipNorma.NormalIntreaga)
                return true;

            var alteContracte = contract.Salariat.Contracte.Except(new[] { contract });
            var alteContractNeSuspendateNormaIntreaga = alteContracte.Where(c => c.TipNorma == TipNorma.NormalIntreaga && c.EsteInVigoare() && !c.Suspendat());
            if (alteContractNeSuspendateNormaIntreaga.Count() > 0)
            {
                foreach (var alt in alteContractNeSuspendateNormaIntreaga)
                {
                    if (!IsContractNormaIntreagaInSuspendareNormaIntreaga(alt, contract))
                        return false;
                }
            }
            return true;
        }
    }
}
