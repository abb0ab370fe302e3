/*
 * Drives the Excel import commands end to end. Each test creates a fresh employer folder,
 * registers the handlers, saves an employer, and sends commands through NhConfiguration.Mediator.
 * It then reads the outcome back in a separate session. One test walks a contract through add,
 * modify, suspend, end of suspension and termination, then checks the audit trail. One shows a
 * batch storing both its commands or neither. One shows rule-breaking commands rejected with their
 * message while the stored contract stays unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Draverix.Revisal.ImportExcel;
using NHibernate.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    /// <summary>
    /// The Excel import plug-in's path: NhConfiguration.RegisterCommandHandlers, then commands through
    /// NhConfiguration.Mediator, each in a transaction on the current session (a batch brings its own).
    /// </summary>
    public class MediatorCommandsTests
    {
        /// <summary>
        /// CNP shared by the employee and every contract command, which locate the contract through
        /// it.
        /// </summary>
        const string Cnp = "1800101221144";
        static readonly DateTime Data = DomainBuilder.Inceput;

        /// <summary>
        /// Handlers must be registered before any Send. The employer is saved first because the
        /// command objects built here name no employer.
        /// </summary>
        static void AngajatorNou()
        {
            TestDatabase.NewEmployerFolder();
            NhConfiguration.RegisterCommandHandlers();
            DomainBuilder.Angajator(NhConfiguration.CurrentSession());
        }

        static void Send(ICommand command)
        {
            // Each single command gets its own transaction on the current session. BatchCommand is
            // sent without this wrapper.
            NhConfiguration.CurrentSession().Transaction(() => NhConfiguration.Mediator.Send(command));
        }

        /// <summary>
        /// The employee entity carries only names, CNP and address. Nationality, country, county
        /// and locality travel as the command's text fields, and the first test reads them back as
        /// Romania and Bucuresti.
        /// </summary>
        static AdaugaSalariat AdaugaSalariat(string cnp = Cnp)
        {
            var salariat = NhConfiguration.Get<Salariat>();
            salariat.Nume = "Popescu";
            salariat.Prenume = "Ion";
            salariat.Cnp = cnp;
            salariat.Adresa = "Str. Scurta 2";
            // Names as a spreadsheet holds them: other case, with diacritics.
            return new AdaugaSalariat { Cnp = cnp, SalariatNou = salariat, Nationalitate = "România", TaraDomiciliu = "ROMANIA", Judet = Judet.Bucuresti, Localitate = "BUCUREȘTI" };
        }

        /// <summary>
        /// The contract carries no employee or COR. The handler resolves them from the CNP and from
        /// code 251202, and an unknown code such as 999999 fails with "Cod COR inexistent".
        /// </summary>
        static AdaugaContract AdaugaContract(string cnp = Cnp)
        {
            var contract = Contracte.CreateContract();
            contract.NumarContract = "1";
            contract.DataContract = contract.DataInceputContract = contract.DataConsemnare = Data;
            contract.Salariu = 3000;
            return new AdaugaContract { ContractNou = contract, Cnp = cnp, CodCor = 251202, DataConsemnare = Data };
        }

        /// <summary>
        /// The message of a rejected command. The session that ran it is dropped, as after any NHibernate error.
        /// </summary>
        static string Respins(ICommand command)
        {
            // ThrowsAny is used because rejections arrive as different exception types, not one
            // exact type.
            var ex = Assert.ThrowsAny<Exception>(() => Send(command));
            NhConfiguration.CloseCurrentSession();
            return ex.Message;
        }

        /// <summary>
        /// The contract as stored, read in a session of its own.
        /// </summary>
        static T Citeste<T>(Func<Contract, T> citire)
        {
            // A new session per read, so the values come from the database and not from the
            // current session's first-level cache. Single also requires exactly one stored
            // contract.
            using (var session = NhConfiguration.OpenSession())
                return citire(session.Query<Contract>().Single());
        }

        [Fact]
        public void ImportedEmployeeAndContractGoThroughEveryOperation()
        {
            AngajatorNou();
            Send(AdaugaSalariat());
            Send(AdaugaContract());
            // Text given in another case and with diacritics comes back as the stored names
            // Romania and Bucuresti, alongside COR 251202, the active state and the add operation.
            Assert.Equal(new object[] { "Romania", "Bucuresti", 251202, ContractStareCod.Activ, TipOperatie.AdaugareContract },
                Citeste(c => new object[] { c.Salariat.Nationalitate.Nume, c.Salariat.Localitate.Nume, c.Cor.Cod, c.StareCurenta.Tip, c.TipOperatie }));

            // The contract is found by CNP, number and date. The allowance text "spor de noapte"
            // resolves to the predefined type named SporNoapte, as the next assertion checks.
            Send(new ModificaContract
            {
                Cnp = Cnp, NrContract = "1", DataContract = Data, DataConsemnare = Data.AddDays(10), Salariu = 3500,
                Sporuri = new List<SporExcel> { new SporExcel { TipOperatieSpor = TipOperatieSpor.Adaugare, TipSpor = "spor de noapte", IsProcent = true, Valoare = 15 } }
            });
            Assert.Equal(new object[] { 3500, "SporNoapte", TipOperatie.ModificareContract },
                Citeste(c => new object[] { c.Salariu, ((TipSporPredefinit)c.SporuriSalariu.Single().Tip).Nume, c.TipOperatie }));

            var suspendare = new ContractStareSuspendare { TemeiLegal = TemeiSuspendare.Art54, DataInceput = Data.AddMonths(1), DataSfarsit = Data.AddMonths(2) };
            // StareContractVeche states the current active state. Afterwards the contract is in
            // suspension with exactly one current state, so StariActuale counts 1.
            Send(new SuspendareContract { Cnp = Cnp, NrContract = "1", DataContract = Data, DataConsemnare = Data.AddMonths(1), StareContractVeche = new ContractStareActiv(), StareContractNoua = suspendare });
            Assert.Equal(new object[] { ContractStareCod.Suspendare, TipOperatie.SuspendareContract, 1 },
                Citeste(c => new object[] { c.StareCurenta.Tip, c.TipOperatie, c.StariActuale().Count() }));

            // The suspension ends on Inceput plus one month and 19 days, registered a day later.
            // The contract goes back to Activ and its state keeps that end date.
            Send(new IncetareSuspendareContract { Cnp = Cnp, NrContract = "1", DataContract = Data, DataConsemnare = Data.AddMonths(1).AddDays(20), DataIncetareSuspendare = Data.AddMonths(1).AddDays(19) });
            Assert.Equal(new object[] { ContractStareCod.Activ, (DateTime?)Data.AddMonths(1).AddDays(19) },
                Citeste(c => new object[] { c.StareCurenta.Tip, c.StareCurenta.DataIncetareSuspendare }));

            // Termination dated Inceput plus three months, which the assertion reads back from the
            // terminated state.
            var incetare = new ContractStareIncetare { TemeiLegal = TemeiIncetare.Art81, DataIncetare = Data.AddMonths(3) };
            Send(new IncetareContract { Cnp = Cnp, NrContract = "1", DataContract = Data, DataConsemnare = Data.AddMonths(3), StareContractNoua = incetare });
            Assert.Equal(new object[] { ContractStareCod.Incetare, TipOperatie.IncetareContract, Data.AddMonths(3) },
                Citeste(c => new object[] { c.StareCurenta.Tip, c.TipOperatie, ((ContractStareIncetare)c.StareCurenta).DataIncetare }));
            // Each operation is audited; ending the suspension records the ended suspension, then the active state.
            using (var session = NhConfiguration.OpenSession())
            {
                // Five commands yield six audit states in AuditId order. Index 3 is the suspension
                // as it was when ended, so it carries the end date checked next.
                var stari = session.Query<ContractAudit>().OrderBy(a => a.AuditId).Select(a => a.StareCurenta).ToList();
                Assert.Equal(new[] { ContractStareCod.Activ, ContractStareCod.Activ, ContractStareCod.Suspendare, ContractStareCod.Suspendare, ContractStareCod.Activ, ContractStareCod.Incetare },
                    stari.Select(a => a.Tip).ToArray());
                Assert.Equal(Data.AddMonths(1).AddDays(19), ((ContractStareSuspendareAudit)stari[3]).DataIncetare);
                // Only one ContractStare row remains after all operations, so replaced states
                // survive only in the audit.
                Assert.Equal(1, session.Query<ContractStare>().Count());
            }
        }

        [Fact]
        public void BatchSavesBothCommandsOrNeither()
        {
            AngajatorNou();
            var gresit = AdaugaContract();
            gresit.CodCor = 999999;
            // The batch is sent without Send's transaction. The bad COR in its second command
            // makes the whole send throw.
            var ex = Assert.ThrowsAny<Exception>(() => NhConfiguration.Mediator.Send(new BatchCommand(new ICommand[] { AdaugaSalariat(), gresit })));
            // ToString also includes inner exceptions, so the COR message is found even when it is
            // wrapped.
            Assert.Contains("Cod COR inexistent", ex.ToString());
            using (var session = NhConfiguration.OpenSession())
                Assert.Empty(session.Query<Salariat>());

            // The same pair with a valid COR stores both commands, and the contract reads back
            // with its employee.
            NhConfiguration.Mediator.Send(new BatchCommand(new ICommand[] { AdaugaSalariat(), AdaugaContract() }));
            Assert.Equal(Cnp, Citeste(c => c.Salariat.Cnp));
        }

        [Fact]
        public void CommandsBreakingARuleComeBackWithTheirMessageAndChangeNothing()
        {
            AngajatorNou();
            Send(AdaugaSalariat());
            Send(AdaugaContract());

            // A suspension starting before the contract: the rule's message.
            var suspendare = new ContractStareSuspendare { TemeiLegal = TemeiSuspendare.Art54, DataInceput = Data.AddDays(-5), DataSfarsit = Data.AddDays(5) };
            Assert.Contains("Suspendarea nu poate începe înainte de data începerii contractului.",
                Respins(new SuspendareContract { Cnp = Cnp, NrContract = "1", DataContract = Data, DataConsemnare = Data, StareContractNoua = suspendare }));

            // A termination stating another current state, ending a suspension the contract is not in, a contract that is not there.
            Assert.Contains("este in starea Activ",
                Respins(new IncetareContract { Cnp = Cnp, NrContract = "1", DataContract = Data, StareContractVeche = new ContractStareSuspendare(), StareContractNoua = new ContractStareIncetare() }));
            // Each Respins closes the session it used, so this rejection and the next ones start
            // from the stored state, not from a failed session.
            Assert.Contains("nu este valid pentru operatia incetare suspendare contract",
                Respins(new IncetareSuspendareContract { Cnp = Cnp, NrContract = "1", DataContract = Data, DataIncetareSuspendare = Data }));
            // Contract number 2 matches nothing, so the message opens with the not-found text.
            Assert.StartsWith("Nu gasim in baza de date contract activ",
                Respins(new ModificaContract { Cnp = Cnp, NrContract = "2", DataContract = Data, Sporuri = new List<SporExcel>() }));

            // A correction adding an allowance of no known type, then another.
            var sporuri = new[] { "spor inexistent", "spor de noapte" }.Select(tip => new SporExcel { TipOperatieSpor = TipOperatieSpor.Adaugare, TipSpor = tip, IsProcent = true, Valoare = 10 }).ToList();
            // The unknown allowance text leaves its type empty, so validation reports the required
            // Tip field and the command is rejected.
            Assert.Contains("Tip: Câmpul este obligatoriu.", Respins(new CorectieContract { Cnp = Cnp, NrContract = "1", DataContract = Data, DataConsemnare = Data, Sporuri = sporuri }));

            // An employee with an invalid CNP.
            Assert.Contains("CNP: Valoarea câmpului nu este corectă.", Respins(AdaugaSalariat("123")));

            // After six rejections the contract is still active with one current state.
            Assert.Equal(new object[] { ContractStareCod.Activ, 1 }, Citeste(c => new object[] { c.StareCurenta.Tip, c.StariActuale().Count() }));
        }
    }
}
