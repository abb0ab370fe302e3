/*
 * Each test gets a fresh employer folder with one contract, drives it through one or two
 * operations, and checks two things after each step: which Contracte filters return it, through
 * Listat, and which validation messages it yields, through Erori. Listat queries in a second
 * session, so it reads the rows the saves wrote rather than the test session's objects. StareNoua,
 * Anuleaza and CorecteazaDataIncetare are the shared steps. StareNoua sets a new state and checks
 * that a wrong date fails and a correct one passes before saving. Anuleaza writes a cancelling
 * operation and resets the state while saving. CorecteazaDataIncetare tries end dates relative to
 * the contract end. Each list check follows a save, because unsaved changes are not visible to
 * Listat.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    /// <summary>
    /// Each operation applied as its wizard applies it, the contract lists of its screens (Contracte
    /// filters run by NHibernate LINQ) before and after, and one rule refusing a wrong date.
    /// </summary>
    public class ContractOperationsTests
    {
        /// <summary>
        /// Every test date is an offset from this shared value; for example, one day before it is
        /// the suspension or termination date that the rules refuse.
        /// </summary>
        private static readonly DateTime Inceput = DomainBuilder.Inceput;
        private readonly ISession session;
        private readonly Contract contract;

        public ContractOperationsTests()
        {
            // xUnit builds a new instance for every Fact, so this runs once per test and the
            // contract below is new each time.
            TestDatabase.NewEmployerFolder();
            session = NhConfiguration.CurrentSession();
            // The employer, employee and contract are created in order through the same session,
            // each needing the one before it.
            contract = DomainBuilder.Contract(session, DomainBuilder.Salariat(session, DomainBuilder.Angajator(session)));
        }

        /// <summary>
        /// Struck-off rows are included, so the filter's own Radiat test decides.
        /// </summary>
        private bool Listat(Expression<Func<Contract, bool>> filtru)
        {
            // A separate session avoids the test session's first-level cache, so the query
            // reflects what was saved.
            using (var other = NhConfiguration.OpenSession())
            {
                other.IncludeRadiate();
                // Only ids are selected and this contract's id is looked for, so the result is
                // true exactly when the filter matches this test's contract; the filter runs
                // through NHibernate LINQ, so it can only use members the provider translates.
                return other.Query<Contract>().Where(filtru).Select(c => c.Id).ToList().Contains(contract.Id);
            }
        }

        private string Erori()
        {
            // Messages are joined by newline, so an empty string means the contract passed every
            // rule; the tests assert exactly that.
            return string.Join("\n", NhConfiguration.Validate((IRootEntity)contract).Select(v => v.Message));
        }

        /// <summary>
        /// StareNouaWizard: the new state from Get with its operation set over the contract; the screen
        /// fills it, Finish refuses the wrong date by the rule, and Save deletes the replaced state.
        /// </summary>
        private void StareNoua<T>(TipOperatie tipOperatie, Action<T, DateTime> completeaza, DateTime gresit, DateTime corect, string regula)
            where T : ContractStare, new()
        {
            var stare = NhConfiguration.Get<T>();
            stare.TipOperatie = tipOperatie;
            // SeteazaStare hands back the state it replaces, which is kept so it can be deleted
            // once the contract is saved.
            var stareVeche = contract.SeteazaStare(stare);
            // The wrong date goes in first; Assert.Contains only needs the rule's message to be
            // among the errors.
            completeaza(stare, gresit);
            Assert.Contains(DomainBuilder.Mesaj(regula), Erori());
            // The same callback overwrites the same fields with the correct date, after which no
            // message may remain.
            completeaza(stare, corect);
            Assert.Equal("", Erori());
            // The old state is deleted in onSaved, that is, only after the contract has been saved
            // with the new state.
            DomainBuilder.Save(session, contract, onSaved: () => session.DeleteIfNotNull(stareVeche));
        }

        /// <summary>
        /// The *OperatiiWizard cancellations: the operation written on the current state, the state reset
        /// in OnSaving, then saved.
        /// </summary>
        private void Anuleaza(TipOperatie tipOperatie)
        {
            // The cancelling operation must be on the current state before the save, because
            // ReseteazaStare runs inside it through onSaving.
            contract.StareCurenta.TipOperatie = tipOperatie;
            DomainBuilder.Save(session, contract, onSaving: () => Contracte.ReseteazaStare(contract, session));
        }

        /// <summary>
        /// A correction screen of an ended state: the operation, then an end date two days after the
        /// contract end refused by the rule and one day after accepted.
        /// </summary>
        private void CorecteazaDataIncetare(TipOperatie tipOperatie, Action<DateTime> seteaza, string regula)
        {
            contract.StareCurenta.TipOperatie = tipOperatie;
            // DataSfarsitContract.Value throws if the contract has no end date, so callers set one
            // first. With the end at Inceput plus 3 months, plus 2 days is refused.
            seteaza(contract.DataSfarsitContract.Value.AddDays(2));
            Assert.Contains(DomainBuilder.Mesaj(regula), Erori());
            // Plus 1 day, the day after the contract end, is the latest accepted end date.
            seteaza(contract.DataSfarsitContract.Value.AddDays(1));
            Assert.Equal("", Erori());
        }

        [Fact]
        public void SuspensionMovesTheContractToTheSuspendedListAndItsCancellationBack()
        {
            // A new contract with no operation is eligible for suspension.
            Assert.True(Listat(Contracte.DeSuspendat));
            // The wrong start date is one day before Inceput, which the DataInceput rule refuses.
            // The correct one is Inceput plus 1 month, with no end date, so the suspension stays
            // open.
            StareNoua<ContractStareSuspendare>(TipOperatie.SuspendareContract, (s, data) =>
            {
                s.TemeiLegal = TemeiSuspendare.Art50LitA;
                s.DataInceput = data;
                s.DataSfarsit = null;
            }, Inceput.AddDays(-1), Inceput.AddMonths(1), "validator.Contract.DataInceputSuspendareDataInceput");
            // After the save, the contract leaves the suspendable list and appears among the
            // suspended ones.
            Assert.False(Listat(Contracte.DeSuspendat));
            Assert.True(Listat(Contracte.Suspendate));

            // Cancelling resets the state, which restores both lists.
            Anuleaza(TipOperatie.AnulareSuspendareContract);
            Assert.True(Listat(Contracte.DeSuspendat));
            Assert.False(Listat(Contracte.Suspendate));
        }

        [Fact]
        public void EndedSuspensionIsCorrectedUpToTheDayAfterTheContractEnd()
        {
            // A fixed-term contract ending at Inceput plus 3 months gives CorecteazaDataIncetare
            // the end date it reads; the suspension is set to end on the same day.
            contract.TipDurata = TipDurata.Determinata;
            contract.DataSfarsitContract = Inceput.AddMonths(3);
            StareNoua<ContractStareSuspendare>(TipOperatie.SuspendareContract, (s, data) =>
            {
                s.TemeiLegal = TemeiSuspendare.Art50LitA;
                s.DataInceput = data;
                s.DataSfarsit = contract.DataSfarsitContract;
            }, Inceput.AddDays(-1), Inceput.AddMonths(1), "validator.Contract.DataInceputSuspendareDataInceput");
            // As IncetareSuspendareContractHandler: the end date, then the state reset, saved with audit.
            ((ContractStareSuspendare)contract.StareCurenta).DataIncetare = Inceput.AddMonths(2);
            // The suspension is ended at Inceput plus 2 months and saved with the state reset
            // before it is corrected.
            DomainBuilder.Save(session, contract, onSaving: () => Contracte.ReseteazaStare(contract, session));

            // ContractCorectieIncetareSuspendareViewModel: the operation and the corrected end date.
            CorecteazaDataIncetare(TipOperatie.CorectareSuspendare, data => contract.StareCurenta.DataIncetareSuspendare = data,
                "validator.Contract.DataIncetareSuspendareDataSfarsitContract");
        }

        [Fact]
        public void TerminationEndsTheContractAndReactivationActivatesItAgain()
        {
            // A fresh contract is active.
            Assert.True(Listat(Contracte.Active));
            // Termination one day before Inceput is refused; Inceput plus 2 months is accepted.
            StareNoua<ContractStareIncetare>(TipOperatie.SpreIncetare, (s, data) =>
            {
                s.TemeiLegal = TemeiIncetare.Art55LitB;
                s.DataIncetare = data;
            }, Inceput.AddDays(-1), Inceput.AddMonths(2), "validator.Contract.DataIncetareDataInceput");
            // A terminated contract is no longer in force and is listed as terminated.
            Assert.False(Listat(Contracte.InVigoare));
            Assert.True(Listat(Contracte.Incetate));

            // Reactivation at Inceput plus 1 month comes before the termination at plus 2 months,
            // so the rule refuses it; plus 3 months is accepted.
            StareNoua<ContractStareReactivare>(TipOperatie.ReactivareContract, (s, data) =>
            {
                s.TemeiLegal = TemeiReactivare.Art56Alin1LitE;
                s.DataReactivare = data;
            }, Inceput.AddMonths(1), Inceput.AddMonths(3), "validator.Contract.DataReactivareAnterioaraDataIncetare");
            // After reactivation the contract moves from the terminated list to the reactivated
            // one.
            Assert.False(Listat(Contracte.Incetate));
            Assert.True(Listat(Contracte.Reactivate));
        }

        [Fact]
        public void SecondmentListsTheContractAsSecondedAndItsEndIsCorrectedUpToTheDayAfterTheContractEnd()
        {
            // The contract ends at Inceput plus 6 months, which the correction step further down
            // measures from.
            contract.TipDurata = TipDurata.Determinata;
            contract.DataSfarsitContract = Inceput.AddMonths(6);
            // A secondment start at plus 7 months falls after its own end at plus 6 months and is
            // refused; plus 1 month is accepted.
            StareNoua<ContractStareDetasare>(TipOperatie.Detasare, (s, data) =>
            {
                s.Nationalitate = session.GetRomania();
                s.AngajatorNume = "Beneficiar";
                s.AngajatorCui = "18547290";
                s.DataInceput = data;
                s.DataSfarsit = Inceput.AddMonths(6);
            }, Inceput.AddMonths(7), Inceput.AddMonths(1), "validator.Contract.DataInceputDetasareDataSfarsitDetasare");
            // A seconded contract drops out of the active list, is listed as seconded, and can
            // still be suspended.
            Assert.False(Listat(Contracte.Active));
            Assert.True(Listat(Contracte.Detasate));
            Assert.True(Listat(Contracte.DeSuspendat));

            // ContractDetasareOperatiiWizard ends it on the contract end, then the correction is opened.
            contract.StareCurenta.TipOperatie = TipOperatie.IncetareDetasareModificare;
            ((ContractStareDetasare)contract.StareCurenta).DataIncetare = contract.DataSfarsitContract;
            DomainBuilder.Save(session, contract, onSaving: () => Contracte.ReseteazaStare(contract, session));
            // The contract end is Inceput plus 6 months, so a secondment end at plus 6 months and
            // 2 days fails and plus 1 day passes.
            CorecteazaDataIncetare(TipOperatie.IncetareDetasare, data => contract.StareCurenta.DataIncetareDetasare = data,
                "validator.Contract.DataIncetareDetasareDataSfarsitContract");
        }

        [Fact]
        public void TransferTakesTheContractOutOfForceAndItsCancellationBringsItBack()
        {
            Assert.True(Listat(Contracte.InVigoare));
            // ExportAngajator.Mutare: a move state per contract, saved with audit, the replaced state deleted.
            var stare = NhConfiguration.GetStareMutare(ContractStareCod.Transfer);
            stare.AngajatorCui = "18547290";
            stare.AngajatorNume = "Destinatar";
            stare.DataMutare = Inceput.AddMonths(1);
            var stareVeche = contract.SeteazaStare(stare);
            // Until TemeiLegal is set, the move state fails only on the required legal basis;
            // every other field is already filled.
            Assert.Contains(DomainBuilder.Mesaj("validator.TemeiLegalRequired"), Erori());
            stare.TemeiLegal = "Art. 31";
            Assert.Equal("", Erori());
            DomainBuilder.Save(session, contract, onSaved: () => session.DeleteIfNotNull(stareVeche));
            // The test never sets TransferContract on the contract; the save path sets it from the
            // move state.
            Assert.Equal(TipOperatie.TransferContract, contract.TipOperatie);
            // Transferred contracts are found by the state code that the cancelling operation maps
            // to.
            var transferate = Contracte.InStarea(TipOperatie.AnulareTransferContract.ToContractStareCod());
            Assert.False(Listat(Contracte.InVigoare));
            Assert.True(Listat(transferate));

            // Cancelling the transfer resets the state, so the contract is in force again and
            // leaves the transferred list.
            Anuleaza(TipOperatie.AnulareTransferContract);
            Assert.True(Listat(Contracte.InVigoare));
            Assert.False(Listat(transferate));
        }

        [Fact]
        public void StruckOffContractIsNoLongerInForce()
        {
            // Listat includes struck-off rows, so the absence from InVigoare comes from that
            // filter's own test.
            contract.Radiaza();
            DomainBuilder.Save(session, contract);
            Assert.False(Listat(Contracte.InVigoare));
        }

        [Fact]
        public void ContractOnAnOldCorVersionIsListedForUpdateUntilItGetsACurrentCode()
        {
            // randomblob(16) is SQLite's 16 random bytes, which fills the Guid-sized Id of a Cor
            // row with this code under version 9.
            session.CreateSQLQuery("insert into Cor (Id, Cod, Nume, Versiune) values (randomblob(16), 251202, 'Programator', 9)").ExecuteUpdate();
            // The contract is pointed at that version-9 row and saved, so both the list and the
            // validator see it.
            contract.Cor = session.GetCor(251202, 9);
            DomainBuilder.Save(session, contract);
            // On that version the contract is listed for a COR update, and the validator reports
            // the wrong version.
            Assert.True(Listat(Contracte.DeUpdatatCor));
            Assert.Contains(DomainBuilder.Mesaj("validator.CorIncorrectVersion"), Erori());

            // ContractCorWizard: the operation set to Actualizare, the new code chosen, then saved.
            contract.SetTipOperatie(TipOperatie.Actualizare);
            // GetCor without a version must yield a row the validator accepts, since the next
            // assertion expects no errors.
            contract.Cor = session.GetCor(251202);
            Assert.Equal("", Erori());
            DomainBuilder.Save(session, contract);
            // Once saved with the accepted code, the contract leaves the update list.
            Assert.False(Listat(Contracte.DeUpdatatCor));
        }
    }
}
