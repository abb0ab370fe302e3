/*
 * These tests open a new employer database and use reflection to fill Nomenclatoare's private
 * static lookup caches. They then build typed Revisal206 rows in memory and translate them through
 * the AutoMapped wrappers or the translator factory. Finally they check either the saved entities
 * or the contract state the translation sets. Every test calls BazaNoua first, because the caches
 * are static and keep whatever the previous test put in them. The last test reaches
 * MigrationRunner's private save methods by reflection and records the events they raise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using Draverix.Revisal.Migration;
using Draverix.Revisal.Migration.EntityTranslators;
using NHibernate.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    /// <summary>
    /// The first commit's translation of Revisal 2.06 rows into an employer database. The Access engine
    /// can't run here, so the rows are built in memory and Nomenclatoare's lookup caches are filled as
    /// its Fill methods would fill them; nothing touches a TableAdapter.
    /// </summary>
    public class MigrationTranslationTests
    {
        /// <summary>
        /// Opens a new employer folder and sets default parameters, then fills five caches with
        /// just the rows the tests need.
        /// </summary>
        static void BazaNoua()
        {
            TestDatabase.NewEmployerFolder();
            Parameters.InitializeDefaultParameters();
            // Localities are passed as anonymous rows so Nomenclator builds typed list items from
            // them, while the other caches take their dictionaries as given.
            Nomenclator("_localitati", new object[] { new { Id = 1, Denumire = "Bucuresti", JudetId = 1 } });
            Nomenclator("_nationalitati", new Dictionary<int, string> { { 1, "ROU" } });
            // Duration 3 is present here, but the third test expects a contract with duration 3 to
            // fail translation, so being in this cache is not enough for a duration to translate.
            Nomenclator("_tipuriDurata", new Dictionary<int, string> { { 1, "Nedeterminata" }, { 2, "Determinata" }, { 3, "Sezoniera" } });
            Nomenclator("_tipuriNorma", new Dictionary<int, string> { { 1, "Norma intreaga" } });
            // The COR cache is left empty, so a row's CorID of 1 finds no code; the third test
            // relies on this to make validation fail.
            Nomenclator("_cor", new object[0]);
        }

        /// <summary>
        /// Fills a private lookup cache of Nomenclatoare: a dictionary as given, a list with one item per anonymous row.
        /// </summary>
        static void Nomenclator(string camp, object valoare)
        {
            // If the name matches no static non-public field, field is null and the next use of it
            // throws.
            var field = typeof(Nomenclatoare).GetField(camp, BindingFlags.NonPublic | BindingFlags.Static);
            if (valoare is object[] randuri)
            {
                // The field's declared type must be a concrete list type with a parameterless
                // constructor that implements IList; its first generic argument gives the item
                // type.
                var lista = (IList)Activator.CreateInstance(field.FieldType);
                var tip = field.FieldType.GetGenericArguments()[0];
                foreach (var rand in randuri)
                {
                    var item = Activator.CreateInstance(tip);
                    // Each anonymous property is copied by name, so the item type needs a settable
                    // property of that name and a compatible type. For example, { Id = 1, Denumire
                    // = "Bucuresti", JudetId = 1 } sets those three properties on one item.
                    foreach (var p in rand.GetType().GetProperties())
                        tip.GetProperty(p.Name).SetValue(item, p.GetValue(rand));
                    lista.Add(item);
                }
                valoare = lista;
            }
            // The target is null because the field is static.
            field.SetValue(null, valoare);
        }

        /// <summary>
        /// A new row of a Revisal206 table, added as an adapter's Fill adds it.
        /// </summary>
        static T Rand<T>(string tabel) where T : DataRow
        {
            // Each call builds a new Revisal206 dataset, so rows from two calls never share a
            // table.
            var table = new Revisal206().Tables[tabel];
            // T must be the typed row class of the named table, or the cast throws.
            var row = (T)table.NewRow();
            table.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// With the default tipDurata of 1 the cache gives "Nedeterminata". AngajatID 7 matches the
        /// employee row of the first test, and CorID 1 is not in the empty COR cache.
        /// </summary>
        static Revisal206.TblContracteRow Contract(int tipDurata = 1)
        {
            var r = Rand<Revisal206.TblContracteRow>("TblContracte");
            r.ContractID = 5; r.AngajatID = 7; r.CorID = 1; r.TipDurataID = tipDurata; r.TipNormaID = 1; r.ContractTipID = 4;
            r.ContractIncetat = 0; r.TemeiIncetareID = 0; r.TemeiReactivareID = 0;
            // The chained assignment gives three date columns the same string. The first test
            // expects it to read day first, as 6 January 2020.
            r.ContractNumar = "12"; r.ContractData = r.ContractDataInceput = r.ContractDataInf = "06/01/2020";
            return r;
        }

        /// <summary>
        /// Translates the row without saving it. The wrapper is built with 7, the same value as the
        /// row's AngajatID.
        /// </summary>
        static Contract Traduce(Revisal206.TblContracteRow r)
        {
            var contract = new AutoMappedContract(7) { Id = r.ContractID, SourceRow = r };
            contract.LoadInformation();
            return contract.ContractEntity;
        }

        /// <summary>
        /// Employer, employee and contract are translated and saved in turn, then read back through
        /// a new session.
        /// </summary>
        [Fact]
        public void EmployerEmployeeAndContractRowsAreTranslatedAndSaved()
        {
            BazaNoua();
            // StareSocietateID -1 and LocalitateID 1 point into the locality cache that BazaNoua
            // filled.
            var ra = Rand<Revisal206.TblAngajatoriRow>("TblAngajatori");
            ra.AngajatorID = 3; ra.StareSocietateID = -1; ra.LocalitateID = 1;
            ra.AngajatorSector = "Sector 1"; ra.AngajatorStrada = "Str. Lunga"; ra.AngajatorNumar = "1"; ra.ContactTelefon = "021 123 4567";
            var angajator = new AutoMappedAngajator { Id = 3, SourceRow = ra };
            angajator.LoadInformation();
            // The employer is saved by the UI's wizard once the user has completed it.
            DomainBuilder.Save(NhConfiguration.CurrentSession(), angajator.AngajatorEntity);

            var rs = Rand<Revisal206.TblAngajatiRow>("TblAngajati");
            rs.AngajatID = 7; rs.AngajatorID = 3; rs.LocalitateID = 1; rs.NationalitateID = 1; rs.TipActIdentitateID = 4;
            rs.AngajatCNP = "1800101221144"; rs.AngajatNume = "Popescu"; rs.AngajatPrenume = "Ion"; rs.AngajatAdresa = "Str. Scurta 2";
            // The employee goes through EntityTranslatorFactory, while the employer and contract
            // go through LoadInformation.
            var salariat = EntityTranslatorFactory.Create(EntityNames.Salariat).TranslateEntity(new AutoMappedSalariat { Id = 7, SourceRow = rs });
            Assert.True(RepositoryV5.SaveObject(salariat, EntityNames.Salariat));

            var contract = Traduce(Contract());
            // The saved employee is set on the contract before its save, so the read-back below
            // can reach it through c.Salariat.
            contract.Salariat = (Salariat)salariat;
            Assert.True(RepositoryV5.SaveObject(contract, EntityNames.Contract));

            using (var session = NhConfiguration.OpenSession())
            {
                var c = session.Query<Contract>().Single();
                // Both dates come from the same "06/01/2020" string, read as 6 January.
                Assert.Equal(new object[] { "12", new DateTime(2020, 1, 6), new DateTime(2020, 1, 6), TipContract.NEDETERMINAT, TipDurata.Nedeterminata, TipNorma.NormaIntreaga, ContractStareCod.Activ },
                    new object[] { c.NumarContract, c.DataContract, c.DataConsemnare, c.TipContract, c.TipDurata, c.TipNorma, c.StareCurenta.Tip });
                var s = c.Salariat;
                Assert.Equal(new object[] { "1800101221144", "Romania", "Bucuresti", TipActIdentitate.BULETINCARTIDENTITATE },
                    new object[] { s.Cnp, s.Nationalitate.Nume, s.Localitate.Nume, s.TipActIdentitate });
                // The address is the sector, street and number joined by spaces: "Sector 1", "Str.
                // Lunga", "1" give "Sector 1 Str. Lunga 1". The phone "021 123 4567" loses its
                // spaces.
                Assert.Equal(new object[] { "Sector 1 Str. Lunga 1", "Bucuresti", "0211234567" },
                    new object[] { s.Angajator.Adresa, s.Angajator.Localitate.Nume, s.Angajator.Contact.Telefon });
                // Each save is expected to have left exactly one audit row.
                Assert.Equal(1, session.Query<ContractAudit>().Count());
                Assert.Equal(1, session.Query<SalariatAudit>().Count());
            }
        }

        /// <summary>
        /// Each Traduce call uses its own fresh row, so the second contract carries nothing over
        /// from the first.
        /// </summary>
        [Fact]
        public void ContractStateFollowsTheEndAndReactivationColumns()
        {
            BazaNoua();
            var r = Contract();
            // With ContractIncetat 1 and TemeiIncetareID 48, the translation is expected to give
            // an ended state with REVISAL2_3G, 31 March 2020 and the text as written.
            r.ContractIncetat = 1; r.TemeiIncetareID = 48; r.ContractDataIncetarii = "31/03/2020"; r.ContractTemeiIncetare = "acordul partilor";
            var incetare = Assert.IsType<ContractStareIncetare>(Traduce(r).StareCurenta);
            Assert.Equal(new object[] { TemeiIncetare.REVISAL2_3G, new DateTime(2020, 3, 31), "acordul partilor" },
                new object[] { incetare.TemeiLegal, incetare.DataIncetare, incetare.Explicatie });

            r = Contract(2);
            // A fixed-term row with an end date and TemeiReactivareID 1 gives a reactivation state
            // and sets DataSfarsitContract.
            r.ContractDataSfirsit = "31/12/2020"; r.TemeiReactivareID = 1; r.ContractDataReactivare = "01/04/2020";
            var contract = Traduce(r);
            var reactivare = Assert.IsType<ContractStareReactivare>(contract.StareCurenta);
            Assert.Equal(new object[] { TipDurata.Determinata, (DateTime?)new DateTime(2020, 12, 31), TemeiReactivare.ART61SUSPENDARE, new DateTime(2020, 4, 1) },
                new object[] { contract.TipDurata, contract.DataSfarsitContract, reactivare.TemeiLegal, reactivare.DataReactivare });
            // The reactivation state points back to the contract it was set on.
            Assert.Same(contract, reactivare.Contract);
        }

        /// <summary>
        /// Drives the runner's private SaveContract and SaveContracteForSalariat, and sees through
        /// its two events what it reports.
        /// </summary>
        [Fact]
        public void InvalidRowsComeBackAsTheRunnerReportsThem()
        {
            BazaNoua();
            var angajator = DomainBuilder.Angajator(NhConfiguration.CurrentSession());
            // The employee wrapper holds a DomainBuilder employee directly, not a translated row.
            var salariat = new AutoMappedSalariat { Id = 7, SalariatEntity = DomainBuilder.Salariat(NhConfiguration.CurrentSession(), angajator) };

            var runner = new MigrationRunner();
            var invalide = new List<AutoMappedAuditableEntity>();
            var mapate = new List<AutoMappedAuditableEntity>();
            // The user skips every record shown to him, as ImportViewModel does with InvalidEntityFixed(null), but fixes contract 8.
            runner.OnInvalidData += (o, e) => { invalide.Add(e.Data); runner.InvalidEntityFixed(e.Data.Id == 8 ? e.Data : null); };
            runner.OnAutoMapped += (o, e) => mapate.Add(e.Data);
            // Invokes the private SaveContract(salariat, contract) by reflection and unboxes its
            // bool result.
            Func<AutoMappedContract, bool> saveContract = c => (bool)typeof(MigrationRunner)
                .GetMethod("SaveContract", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(runner, new object[] { salariat, c });

            // A COR code the old nomenclature doesn't hold: the contract is translated, fails validation and goes to the user.
            var corNecunoscut = new AutoMappedContract(7) { Id = 5, SourceRow = Contract() };
            // The contract is reported once as auto-mapped and once as invalid. Because the
            // handler passed null back, it ends marked as skipped.
            Assert.False(saveContract(corNecunoscut));
            Assert.Same(corNecunoscut, Assert.Single(invalide));
            Assert.Same(corNecunoscut, Assert.Single(mapate));
            Assert.True(corNecunoscut.Skiped);

            // A duration whose old name is no current value: the translation fails and nothing is shown.
            var durataNecunoscuta = new AutoMappedContract(7) { Id = 6, SourceRow = Contract(3) };
            // The failed translation leaves Entity null, no new invalid event is raised, and a new
            // session finds no saved contract.
            Assert.False(saveContract(durataNecunoscuta));
            Assert.Null(durataNecunoscuta.Entity);
            Assert.Single(invalide);
            using (var session = NhConfiguration.OpenSession())
                Assert.Empty(session.Query<Contract>());

            // A contract the user fixed keeps its employee though the one after it is skipped.
            typeof(MigrationRunner).GetField("_worker", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(runner, new BackgroundWorker());
            runner.MigrationLogBasePath = TestDatabase.NewEmployerFolder();
            runner.IsMigrationStarted();
            // Both contracts carry CorID 1, so both reach the handler; it hands back contract 8 as
            // fixed and null for contract 9.
            salariat.Children = new List<AutoMappedAuditableEntity> { new AutoMappedContract(7) { Id = 8, SourceRow = Contract() }, new AutoMappedContract(7) { Id = 9, SourceRow = Contract() } };
            Assert.True((bool)typeof(MigrationRunner).GetMethod("SaveContracteForSalariat", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(runner, new object[] { salariat }));
        }
    }
}
