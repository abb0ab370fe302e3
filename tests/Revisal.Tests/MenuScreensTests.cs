/*
 * Replays the domain work behind the application's menu screens on a fresh employer database per
 * test. Edits go through DomainBuilder.Save with the before-save steps the wizards use. Histories,
 * nomenclature trees, registers and reports are then read back, usually in a second session or
 * after closing the current one so nothing comes from its cache. Ecran implements the window
 * manager and export interfaces and records the last message box text and exported report, so the
 * transfer test can assert on them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using Draverix.Revisal.UI;
using Draverix.Revisal.UI.Rapoarte;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    /// <summary>
    /// The domain calls that the menu's screens end in, made as those screens make them: edits saved as
    /// WizardViewModel.Save saves them, histories and lists read with the queries of their list screens.
    /// </summary>
    public class MenuScreensTests
    {
        /// <summary>
        /// Kept for the XML test, which writes its files under this folder.
        /// </summary>
        private readonly string folder;
        private readonly ISession session;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own employer folder
        /// and current session.
        /// </summary>
        public MenuScreensTests()
        {
            folder = TestDatabase.NewEmployerFolder();
            session = NhConfiguration.CurrentSession();
        }

        [Fact]
        public void EmployerCorrectionIsSavedAndItsHistoryOpensEachFormerVersion()
        {
            var angajator = DomainBuilder.Angajator(session);
            // AngajatorCorectie: the screens change the address, Save stamps the wizard's update type.
            angajator.Adresa = "Str. Noua 3";
            angajator.TipActualizare = TipActualizare.Manuala;
            // The correction's save writes a second audit row for the employer.
            DomainBuilder.Save(session, angajator);

            // AngajatorIstoricWizard: the audit list, then the summary of the row's original.
            using (var other = NhConfiguration.OpenSession())
            {
                // Two rows in AuditId order: the first save and the correction.
                var istoric = other.Query<AngajatorAudit>().OrderBy(a => a.AuditId).ToList();
                Assert.Equal(2, istoric.Count);
                // GetOriginal rebuilds the employer as stored at that audit row, including its
                // details and their activity domain.
                var initial = istoric[0].GetOriginal();
                Assert.Equal("Str. Lunga 1", initial.Adresa);
                Assert.Equal("18547290", Assert.IsAssignableFrom<DetaliiAngajatorPersoanaJuridica>(initial.Detalii).Cui);
                Assert.Equal("6201", initial.Detalii.DomeniuActivitate.Cod);
                var corectat = istoric[1].GetOriginal();
                Assert.Equal(new object[] { "Str. Noua 3", TipActualizare.Manuala }, new object[] { corectat.Adresa, corectat.TipActualizare });
            }
        }

        [Fact]
        public void EmployeeCnpChangeIsKeptInHistoryAndStrikeOffWaitsForTheContractsStrikeOff()
        {
            var salariat = DomainBuilder.Salariat(session, DomainBuilder.Angajator(session));
            var contract = DomainBuilder.Contract(session, salariat);
            // SalariatGeneralViewModel: no permit date is asked of an employee who needs no permit details.
            Assert.Empty(new SalariatGeneralViewModel { Entity = salariat }["DataInceputAutorizatie"] ?? "");

            // SalariatModificareWizard: the old CNP goes to CnpVechi in OnSaving.
            var cnpVechi = salariat.Cnp;
            salariat.Cnp = "1850505400012";
            // The old CNP goes into CnpVechi in the before-save action, ahead of SaveOrUpdate and
            // the audit, so the audit row already holds it.
            DomainBuilder.Save(session, salariat, () => salariat.CnpVechi = Utils.AddNewValue(salariat.CnpVechi, cnpVechi));

            // RadiereSalariatWizard, in a session of its own: refused while the employee has a contract.
            NhConfiguration.CloseCurrentSession();
            // Radiaza throws while the employee still has a contract, so the contract must be
            // struck off first.
            var refuz = Assert.Throws<InvalidOperationException>(() => NhConfiguration.CurrentSession().Query<Salariat>().Single().Radiaza());
            Assert.Equal("Se poate radia doar un salariat fara contracte.", refuz.Message);
            NhConfiguration.CloseCurrentSession();
            // RadiereContractWizard first, then the employee.
            var wizard = NhConfiguration.CurrentSession();
            // A new current session for each wizard step; the previous one was closed.
            contract = wizard.Query<Contract>().Single();
            contract.Radiaza();
            DomainBuilder.Save(wizard, contract);
            NhConfiguration.CloseCurrentSession();
            wizard = NhConfiguration.CurrentSession();
            salariat = wizard.Query<Salariat>().Single();
            salariat.Radiaza();
            DomainBuilder.Save(wizard, salariat);

            using (var other = NhConfiguration.OpenSession())
            {
                // The struck-off employee is hidden until IncludeRadiate is called.
                Assert.Empty(other.Query<Salariat>());
                // SalariatIstoricWizard: struck-off rows included, the audit rows of the chosen employee.
                other.IncludeRadiate();
                var id = other.Query<Salariat>().Single().Id;
                // ToList runs the query first, so GetOriginal is applied in memory to the loaded
                // audit rows and is never translated to SQL.
                var istoric = other.Query<SalariatAudit>().Where(s => s.Entity.Id == id).OrderBy(s => s.AuditId).ToList()
                    .Select(s => s.GetOriginal()).ToList();
                // Three audit rows: creation, the CNP change, then the strike-off.
                Assert.Equal(new[] { "1800101221144", "1850505400012" }, istoric.Take(2).Select(s => s.Cnp));
                Assert.Equal("1800101221144", istoric[1].CnpVechi);
                Assert.True(istoric[2].Radiat);
                // The struck-off copy's Cnp begins with the latest CNP followed by a comma.
                Assert.StartsWith("1850505400012,", istoric[2].Cnp);
            }
        }

        [Fact]
        public void ContractModificationAndCorrectionAreListedInTheContractHistory()
        {
            var contract = DomainBuilder.Contract(session, DomainBuilder.Salariat(session, DomainBuilder.Angajator(session)));
            // ContractModificareWizard: the operation set in OnSetData, then the new salary.
            contract.SetTipOperatie(TipOperatie.ModificareContract);
            var tipContract = contract.TipContract;
            // A temporary-work contract with a telework clause and an end three years out breaks a
            // limit rule. Validate must report a message ending in that rule's resource text.
            contract.TipContract = TipContract.ContractMuncaTemporaraClauzaTelemunca;
            contract.DataSfarsitContract = DomainBuilder.Inceput.AddYears(3);
            Assert.Contains(NhConfiguration.Validate((IRootEntity)contract), v => v.Message.EndsWith(
                DomainBuilder.Mesaj("validator.Contract.BusinessTipMuncaTemporaraMuncaTemporaraClauzaTelemuncaLimitaAniExistent")));
            // Type and end date are restored before the save, so only the salary and registration
            // date change.
            contract.TipContract = tipContract;
            contract.DataSfarsitContract = null;
            contract.Salariu = 3500;
            // Registered ten days after the start. The report test uses this date as the start of
            // the second seniority interval.
            contract.DataConsemnare = DomainBuilder.Inceput.AddDays(10);
            DomainBuilder.Save(session, contract);
            // ContractCorectieWizard: Corectie, a new number; ContractWizard.OnSaving keeps the old one.
            contract.SetTipOperatie(TipOperatie.INCHEIERE_CONTRACT);
            contract.NumarContract = "1A";
            // The before-save action adds the old number "1" to NumereContractVechi before the
            // audit copies the contract.
            DomainBuilder.Save(session, contract, () => contract.NumereContractVechi = Utils.AddNewValue(contract.NumereContractVechi, "1"));

            // ContractIstoricWizard: the view rows of the chosen contract, each opened through its audit.
            using (var other = NhConfiguration.OpenSession())
            {
                other.IncludeRadiate();
                // View rows of this contract only, in AuditId order, with struck-off rows allowed
                // as on the history screen.
                var randuri = other.Query<ContractAuditView>().Where(c => c.Id == contract.Id).OrderBy(c => c.AuditId).ToList();
                Assert.Equal(new[] { TipOperatie.AdaugareContract, TipOperatie.ModificareContract, TipOperatie.CorectieContract }, randuri.Select(r => r.TipOperatie).ToArray());
                Assert.All(randuri, r => Assert.Equal(ContractStareCod.Activ, r.Stare));
                // Each row's AuditId loads its ContractAudit, and GetOriginal gives the contract
                // at that step. Salaries come out 3000, 3500, 3500 and numbers 1, 1, 1A.
                var originale = randuri.Select(r => other.Get<ContractAudit>(r.AuditId).GetOriginal()).ToList();
                Assert.Equal(new[] { 3000, 3500, 3500 }, originale.Select(c => c.Salariu));
                Assert.Equal(new[] { "1", "1", "1A" }, originale.Select(c => c.NumarContract));
                Assert.Equal("1", originale[2].NumereContractVechi);
                Assert.Equal("SporNoapte", originale[0].SporuriSalariu.Single().Tip.Nume);
            }
        }

        [Fact]
        public void EmployerAllowanceTypeIsSavedAndListedApartFromThePredefinedOnes()
        {
            // AdaugareSporWizard: a new type from Get; Finish refuses it unnamed (IDataErrorInfo).
            var tip = NhConfiguration.Get<TipSporAngajator>();
            // A new type from Get reports an error until it is named.
            Assert.NotEmpty(((IDataErrorInfo)tip).Error);
            tip.Nume = "Spor fidelitate";
            tip.Descriere = "Dupa 5 ani";
            Assert.Empty(((IDataErrorInfo)tip).Error);
            DomainBuilder.Save(session, tip);

            // SporuriAngajatorListWizard lists it apart from the predefined ones.
            using (var other = NhConfiguration.OpenSession())
            {
                Assert.Equal("Dupa 5 ani", other.Query<TipSporAngajator>().Single().Descriere);
                // Four predefined types are seeded. The employer's own type is a separate entity
                // and is not counted among them.
                Assert.Equal(4, other.Query<TipSporPredefinit>().Count());
            }
        }

        [Fact]
        public void NomenclatureListsOpenAtTheRootsOfTheVersionAndFindACodeItsLeaves()
        {
            // DomeniuActivitateViewModel (CAEN version 2) and CorViewModel (COR version 10): roots, then a code.
            var caen = session.Query<DomeniuActivitate>().Where(d => d.Parent == null && d.Versiune == 2).OrderBy(d => d.Nume).ToList();
            Assert.Equal(new[] { "692", "620", "471" }, caen.Select(d => d.Cod));
            // caen[1] is 620. Its children are 6201 and 6202, sorted by code before comparing.
            Assert.Equal(new[] { "6201", "6202" }, caen[1].Children.Select(d => d.Cod).OrderBy(c => c));
            var frunza = session.Query<DomeniuActivitate>().Single(d => d.Versiune == 2 && d.Cod == "6201");
            Assert.Empty(frunza.Children);
            // The same instance, because the leaf's parent is loaded in the same session as the
            // root list.
            Assert.Same(caen[1], frunza.Parent);

            // COR roots are ordered by code, so cor[1] is 2512, parent of 251201 and 251202.
            var cor = session.Query<Cor>().Where(d => d.Parent == null && d.Versiune == 10).OrderBy(d => d.Cod).ToList();
            Assert.Equal(new[] { 2411, 2512, 4110, 5223 }, cor.Select(c => c.Cod));
            Assert.Equal(new[] { 251201, 251202 }, cor[1].Children.Select(c => c.Cod).OrderBy(c => c));
            Assert.Empty(session.Query<Cor>().Single(d => d.Versiune == 10 && d.Cod == 251202).Children);

            // LocalitateListViewModel: the whole list.
            Assert.Contains(session.Query<Localitate>().ToList(), l => l.Nume == "Bucuresti" && l.Judet == Judet.Bucuresti);
        }

        [Fact]
        public void EmployeeRegisterListsTheEmployeesInSurnameOrderUnderTheEmployer()
        {
            var angajator = DomainBuilder.Angajator(session);
            DomainBuilder.Salariat(session, angajator);
            var albu = DomainBuilder.Salariat(session, angajator, "1850505400012");
            albu.Nume = "Albu";
            // The second employee is renamed after its first save and saved again, so the register
            // sees Albu.
            DomainBuilder.Save(session, albu);

            // RegistruSalariatiViewModel: dsAngajator and dsSalariati.
            var randuri = RegistruSalariati.InfoSalariat(null, session);
            // Rows are numbered from 1 in surname order: Albu, then Popescu.
            Assert.Equal(new[] { "1 Albu Ion", "2 Popescu Ion" }, randuri.Select(r => r.NrCrt + " " + r.Nume));
            // County of the locality both employees share with the employer.
            Assert.Equal("Bucuresti", randuri[0].Judet);
            var firma = RegistruSalariati.InfoAngajator(null, session).Single();
            // The CAEN text is the name of domain 6201, the one the Angajator builder set.
            Assert.Equal(new[] { "18547290", "Activitati de realizare a soft-ului la comanda" }, new[] { firma.CUIAngajator, firma.CAEN });
        }

        [Fact]
        public void EmployeeReportsShowTheContractItsChangeAllowanceAndEndedSuspension()
        {
            var contract = DomainBuilder.Contract(session, DomainBuilder.Salariat(session, DomainBuilder.Angajator(session)));
            contract.SetTipOperatie(TipOperatie.ModificareContract);
            contract.Salariu = 3500;
            contract.DataConsemnare = DomainBuilder.Inceput.AddDays(10);
            // A modification as in the history test: salary 3500, registered ten days after the
            // start.
            DomainBuilder.Save(session, contract);
            // ContractSuspendareWizard (StareNouaWizard), then ContractSuspendareOperatiiWizard with Op13.
            var suspendare = NhConfiguration.Get<ContractStareSuspendare>();
            suspendare.TipOperatie = TipOperatie.SuspendareContract;
            suspendare.TemeiLegal = TemeiSuspendare.Art54;
            suspendare.DataInceput = DomainBuilder.Inceput.AddMonths(1);
            // SeteazaStare installs the suspension and returns the former active state. onSaved
            // deletes it after the save and the audit, and DeleteIfNotNull allows a null return.
            var activ = contract.SeteazaStare(suspendare);
            DomainBuilder.Save(session, contract, onSaved: () => session.DeleteIfNotNull(activ));
            contract.StareCurenta.TipOperatie = TipOperatie.IncetareSuspendare_Op13;
            suspendare.DataIncetare = DomainBuilder.Inceput.AddMonths(2);
            // The suspension is ended with Op13 and an end date, and ReseteazaStare runs before
            // the save. The report below finds the contract Activ again.
            DomainBuilder.Save(session, contract, () => Contracte.ReseteazaStare(contract, session));
            // Closed so the reports read stored rows through a new session.
            NhConfiguration.CloseCurrentSession();

            // ContractePerSalariatViewModel and RaportSalariatViewModel, on the employee picked from the list.
            var raport = NhConfiguration.CurrentSession();
            var salariat = raport.Query<Salariat>().Single();
            var rand = ContractePerSalariat.GetContracte(salariat, raport).Single();
            // Number and date joined by a slash, the salary from the modification, and the state
            // after the suspension ended.
            Assert.Equal(new[] { "1/02.03.2020", "3500", "Activ" }, new[] { rand.NumarDataContract, rand.Salariu, rand.StareContract });
            var vechime = RaportSalariat.GetIntervaleVechimi(salariat, raport);
            // Two seniority intervals: one from Inceput at 3000, one from the registration date
            // ten days later at 3500.
            Assert.Equal(new[] { DomainBuilder.Inceput, DomainBuilder.Inceput.AddDays(10) }, vechime.Select(v => v.DataInceputVechime));
            Assert.Equal(new[] { 3000, 3500 }, vechime.Select(v => v.Salariu));
            Assert.Equal("Spor de noapte", RaportSalariat.GetSporuri(salariat, raport).Single().Denumire);
            // GetSuspendari works on one Intervale per contract. The single period runs from
            // Inceput plus one month to plus two months, the suspension's start and end dates.
            var perioada = RaportSalariat.GetSuspendari(salariat.Contracte.Select(c => new Intervale(c, raport)).ToArray(), raport).Single();
            Assert.Equal(new[] { "02.04.2020", "02.05.2020", "concediu fara plata" }, new[] { perioada.DataInceput, perioada.DataIncetare, perioada.TemeiSuspendare });
        }

        /// <summary>
        /// The message boxes shown and the report handed to the export, as the user would see them.
        /// </summary>
        private class Ecran : Caliburn.PresentationFramework.ApplicationModel.IWindowManager, IExportRegistru
        {
            /// <summary>
            /// Text of the last message box, read by the transfer test.
            /// </summary>
            public string Mesaj;
            /// <summary>
            /// Last report passed to Export.
            /// </summary>
            public XmlReport Raport;
            public void Show(object rootModel) { }
            public void ShowDialog(object rootModel) { }
            public void ShowMessageBox(string message, string title = "Info", Action<Caliburn.ShellFramework.Questions.Answer> handleResult = null, params Caliburn.ShellFramework.Questions.Answer[] possibleAnswers) { Mesaj = message; }
            public void Export(XmlReport report = null, bool withPdf = false, bool fromMutare = false) { Raport = report; }
        }

        [Fact]
        public void TransferIsRefusedWithoutLegalBasisThenSavedAndExportedAndItsCancellationLeavesNoSeniorityRow()
        {
            var contract = DomainBuilder.Contract(session, DomainBuilder.Salariat(session, DomainBuilder.Angajator(session)));
            var ecran = new Ecran();
            // Ecran serves as both window manager and export, so the messages and the exported
            // report land in its fields.
            var export = new ExportAngajator { WindowManager = ecran, ExportRegistru = ecran };
            // MutareWizard (InitTransfer, OnInitialize): the move state set on the wizard's contract, filled on the move screen.
            var stare = NhConfiguration.GetStareMutare(TipMutare.Transfer.ToContractStareCod());
            // The move state is attached to a contract from Get, and the stored contract is chosen
            // separately through the deMutat query.
            NhConfiguration.Get<Contract>().SeteazaStare(stare);
            stare.AngajatorCui = "28713640";
            stare.AngajatorNume = "Cuptorul Moldovei SRL";
            stare.DataMutare = DomainBuilder.Inceput.AddMonths(6);
            // An IQueryable, passed to Mutare without being run.
            var deMutat = session.Query<Contract>().Where(c => c.Id == contract.Id);
            var texte = new DisplayStrings().Init(TipMutare.Transfer);

            // Without TemeiLegal, Mutare returns false and shows a message naming the invalid
            // field with its resource text.
            Assert.False(export.Mutare(stare, deMutat, texte));
            Assert.Equal("Datele mutării nu sunt valide.\nTemeiLegal: " + DomainBuilder.Mesaj("validator.TemeiLegalRequired"), ecran.Mesaj);
            stare.TemeiLegal = "Art. 31 alin. (1)";
            // With a legal basis Mutare succeeds. contract is the same session instance that
            // deMutat yields, so its TipOperatie shows the transfer.
            Assert.True(export.Mutare(stare, deMutat, texte));
            Assert.Equal(TipOperatie.TransferContract, contract.TipOperatie);
            // The exported report's single contract carries the move state with the new employer's
            // CUI.
            Assert.Equal("28713640", ((ContractStareMutare)ecran.Raport.Salariati.Single().Contracte.Single().StareCurenta).AngajatorCui);

            // AnulareMutareWizard (Op20): the operation set in OnSetData, the state reset in OnSaving.
            contract.StareCurenta.TipOperatie = TipOperatie.AnulareTransferContract;
            // ReseteazaStare runs before the save, as in the suspension case.
            DomainBuilder.Save(session, contract, () => Contracte.ReseteazaStare(contract, session));
            NhConfiguration.CloseCurrentSession();
            var raport = NhConfiguration.CurrentSession();
            var vechime = RaportSalariat.GetIntervaleVechimi(raport.Query<Salariat>().Single(), raport);
            // Only the interval from Inceput remains after the reset.
            Assert.Equal(new[] { DomainBuilder.Inceput }, vechime.Select(v => v.DataInceputVechime));
        }

        [Fact]
        public void ValidRegistryXmlIsTurnedIntoAnRvsBesideIt()
        {
            // ValidareRegistruViewModel: the chosen XML validated; with no errors the .rvs is written beside it.
            DomainBuilder.Contract(session, DomainBuilder.Salariat(session, DomainBuilder.Angajator(session)));
            var rvs = Path.Combine(folder, "registru.rvs");
            // Writes the employer's register as an .rvs in the folder.
            NhConfiguration.GenerateXmlReport(rvs);
            var xml = Path.Combine(folder, "intrare", "registru.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(xml));
            using (var stream = File.OpenRead(rvs))
                XmlReportHelper.ForEachRvsPiece(stream, piesa => { using (var f = File.Create(xml)) piesa.CopyTo(f); return true; });

            using (var stream = File.OpenRead(xml))
                Assert.Empty(NhConfiguration.ValidateXml(stream).BusinessValidationErrors);

            // The input folder held only the XML before validation, so this single .rvs is the one
            // ValidateXml wrote. Read back, it holds one contract.
            var generat = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(xml), "*.rvs"));
            using (var stream = File.OpenRead(generat))
                Assert.Equal(1, NhConfiguration.ValidateRvs(stream).NumarContracte);
        }
    }
}
