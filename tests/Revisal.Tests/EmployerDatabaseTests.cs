/*
 * Checks that entities built by DomainBuilder persist. The first test reinitializes
 * NhConfiguration on the same employer folder, takes the current session again, and reads back the
 * employer, employee, contract, allowance and the single audit row each one got. The second test
 * strikes a contract off and shows that a freshly opened session hides it until IncludeRadiate is
 * called.
 */
using System;
using System.Linq;
using NHibernate.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    public class EmployerDatabaseTests
    {
        [Fact]
        public void EmployerEmployeeAndContractSavedWithAuditAreReadBackAfterReopening()
        {
            // The folder is kept so Initialize can reopen the same database further down.
            var folder = TestDatabase.NewEmployerFolder();
            var session = NhConfiguration.CurrentSession();
            var salariat = DomainBuilder.Salariat(session, DomainBuilder.Angajator(session));
            DomainBuilder.Contract(session, salariat);

            NhConfiguration.Initialize(folder);
            session = NhConfiguration.CurrentSession();
            var angajator = session.Query<Angajator>().Single();
            Assert.Equal("18547290", Assert.IsAssignableFrom<DetaliiAngajatorPersoanaJuridica>(angajator.Detalii).Cui);
            // One audit entry each, since DomainBuilder saved each entity exactly once.
            Assert.Single(angajator.AuditEntries);
            salariat = session.Query<Salariat>().Single();
            Assert.Equal("1800101221144", salariat.Cnp);
            // Holds because both objects come from this one session, and an NHibernate session
            // returns a single instance per row.
            Assert.Same(angajator, salariat.Angajator);
            Assert.Single(salariat.AuditEntries);
            var contract = Assert.Single(salariat.Contracte);
            Assert.Equal(251202, contract.Cor.Cod);
            // A contract from CreateContract starts with the add operation and an active state.
            Assert.Equal(TipOperatie.AdaugareContract, contract.TipOperatie);
            Assert.IsAssignableFrom<ContractStareActiv>(contract.StareCurenta);
            Assert.Equal("SporNoapte", Assert.Single(contract.SporuriSalariu).Tip.Nume);
            // The contract's audit row carries its own copy of the allowances, one here.
            var audit = Assert.Single(session.Query<ContractAudit>().ToList());
            Assert.Equal("1", audit.NumarContract);
            Assert.Single(audit.SporuriSalariu);

            // Assert.Throws needs the exact type, so GetCor throws a plain Exception whose message
            // ends with the missing code.
            var error = Assert.Throws<Exception>(() => session.GetCor(999999));
            Assert.Equal("Cod COR inexistent in versiunea curenta : 999999", error.Message);
        }

        [Fact]
        public void StruckOffContractIsHiddenUntilTheSessionIncludesIt()
        {
            TestDatabase.NewEmployerFolder();
            var session = NhConfiguration.CurrentSession();
            var contract = DomainBuilder.Contract(session, DomainBuilder.Salariat(session, DomainBuilder.Angajator(session)));
            contract.Radiaza();
            DomainBuilder.Save(session, contract);

            using (var other = NhConfiguration.OpenSession())
            {
                // A separately opened session leaves out struck-off contracts by default, so this
                // query is empty.
                Assert.Empty(other.Query<Contract>().ToList());
                // After IncludeRadiate the same query finds the contract, with Radiat set.
                other.IncludeRadiate();
                Assert.True(other.Query<Contract>().Single().Radiat);
            }
        }
    }
}
