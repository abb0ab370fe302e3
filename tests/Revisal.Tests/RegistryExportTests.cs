/*
 * These tests build an employer with DomainBuilder and export it to a .rvs file with
 * GenerateXmlReport. They then read its header, validate it and take out its XML piece. One test
 * imports the file into a new database, one reads back move details, and one edits the XML to
 * break it. Each Export call opens a new employer folder, so the exported registry holds the
 * single contract it just built.
 */
using System.IO;
using System.Linq;
using NHibernate.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    public class RegistryExportTests
    {
        /// <summary>
        /// An employer with one employee and contract, exported as ExportRegistru does, to a .rvs in its folder.
        /// </summary>
        private static string Export()
        {
            var folder = TestDatabase.NewEmployerFolder();
            var session = NhConfiguration.CurrentSession();
            // Builds the employer, one employee and one contract in the current session of the
            // database just opened.
            DomainBuilder.Contract(session, DomainBuilder.Salariat(session, DomainBuilder.Angajator(session)));
            var rvs = Path.Combine(folder, "registru.rvs");
            NhConfiguration.GenerateXmlReport(rvs);
            return rvs;
        }

        /// <summary>
        /// The registry XML inside the .rvs, as ValidareRegistru is given it.
        /// </summary>
        private static string Xml(string rvs)
        {
            // xml ends as the text of the last piece passed to the callback, and stays null if the
            // file yields none.
            string xml = null;
            using (var stream = File.OpenRead(rvs))
            {
                XmlReportHelper.ForEachRvsPiece(stream, piesa => { xml = new StreamReader(piesa).ReadToEnd(); return true; });
            }
            return xml;
        }

        [Fact]
        public void ExportedRegistryIsReadValidatedAndImportedIntoANewEmployer()
        {
            var rvs = Export();
            // Each reader gets a new stream opened at the start of the file.
            using (var stream = File.OpenRead(rvs))
            {
                Assert.Equal("18547290", NhConfiguration.GetRvsHeader(stream).Angajator.Identificator());
            }
            using (var stream = File.OpenRead(rvs))
            {
                var result = NhConfiguration.ValidateRvs(stream);
                Assert.Empty(result.BusinessValidationErrors);
                Assert.Equal(1, result.NumarContracte);
            }

            // ImportAngajator.ImportRvs: a new employer database, the file validated for import, the
            // employer saved with its audit, then the employees through the Batcher (SalveazaSalariat).
            TestDatabase.NewEmployerFolder();
            using (var batcher = new Batcher(enableCache: true))
            using (var stream = File.OpenRead(rvs))
            {
                // The spor types of the new database, keyed by name, are given to import
                // validation.
                var tipuriSpor = batcher.Session.Query<TipSporAngajator>().ToDictionary(t => t.Nume);
                var result = NhConfiguration.ValidateRvs(stream, forImport: true, tipuriSporAngajator: tipuriSpor);
                Assert.True(result.IsValid);
                // Removed employees are left out. Where keeps the list it was given, so nulling
                // the report's property on the next line does not empty this sequence.
                var salariati = result.XmlReport.Salariati.Where(s => !s.Radiat);
                result.XmlReport.Salariati = null;
                var angajator = result.XmlReport.Angajator;
                batcher.Session.Save(angajator);
                angajator.Audit(batcher.Session);
                Assert.True(batcher.Execute(salariati, (session, salariat) =>
                {
                    // Contracts exported as updates are turned into inserts for the new database,
                    // with their detachment and suspension end dates cleared, and each is audited.
                    foreach (var contract in salariat.Contracte.Where(c => !c.Radiat && c.TipOperatie == TipOperatie.Actualizare))
                    {
                        contract.StareCurenta.DataIncetareDetasare = null;
                        contract.StareCurenta.DataIncetareSuspendare = null;
                        contract.SetTipOperatie(TipOperatie.Insert);
                        contract.Audit(session);
                    }
                    session.Save(salariat);
                    salariat.Audit(session);
                    return ActionResult.Success;
                }));
            }

            using (var session = NhConfiguration.OpenSession())
            {
                Assert.Equal("18547290", session.Query<Angajator>().Single().Identificator());
                var contract = session.Query<Contract>().Single();
                Assert.Equal("1800101221144", contract.Salariat.Cnp);
                // The COR code and the night-work spor are expected to come from the DomainBuilder
                // contract that was exported.
                Assert.Equal(251202, contract.Cor.Cod);
                Assert.Equal("SporNoapte", contract.SporuriSalariu.Single().Tip.Nume);
                Assert.Single(session.Query<ContractAudit>().ToList());
            }
        }

        /// <summary>
        /// Two employees each get move details whose source CUI is their own CNP, so each contract
        /// read back can be matched to its own details.
        /// </summary>
        [Fact]
        public void RegistryWithMovedInContractsValidatesAndIsReadBackWithTheirOwnMoveDetails()
        {
            var folder = TestDatabase.NewEmployerFolder();
            var session = NhConfiguration.CurrentSession();
            var angajator = DomainBuilder.Angajator(session);
            foreach (var cnp in new[] { "1800101221144", "1850505400012" })
            {
                // ImportAngajator.ImportContracte: each contract taken over gets move details of its own.
                var contract = DomainBuilder.Contract(session, DomainBuilder.Salariat(session, angajator, cnp), "TL-" + cnp);
                contract.DetaliiMutare = NhConfiguration.Get<ContractMutareDetalii>();
                contract.DetaliiMutare.AngajatorSursaCui = cnp;
                contract.DetaliiMutare.DataImport = DomainBuilder.Inceput;
                contract.DetaliiMutare.TipMutare = TipMutare.Transfer;
                DomainBuilder.Save(session, contract);
            }
            var rvs = Path.Combine(folder, "registru.rvs");
            NhConfiguration.GenerateXmlReport(rvs);
            // The XML piece is written beside the .rvs with an .xml extension, because ValidateXml
            // is given a bare XML file.
            var xml = Path.ChangeExtension(rvs, "xml");
            File.WriteAllText(xml, Xml(rvs));

            using (var stream = File.OpenRead(xml))
                Assert.Empty(NhConfiguration.ValidateXml(stream).BusinessValidationErrors);
            using (var stream = File.OpenRead(rvs))
            {
                var salariati = NhConfiguration.ValidateRvs(stream, forImport: true).XmlReport.Salariati;
                // A count of 2 means that each employee's single contract came back with its own
                // source CUI and not the other's.
                Assert.Equal(2, salariati.Count(s => s.Cnp == s.Contracte.Single().DetaliiMutare.AngajatorSursaCui));
            }
        }

        /// <summary>
        /// The first case sets the salary to 0 to break a business rule. The second repeats the
        /// contract by inserting a copy of its inner XML after the closing tag.
        /// </summary>
        [Theory]
        [InlineData("<Salariu>3000</Salariu>", "<Salariu>0</Salariu>", "validator.Contract.BusinessSalariuPositive")]
        [InlineData("</Contract>", "</Contract><Contract>{0}</Contract>", null)]
        public void RegistryXmlWithABrokenRuleOrARepeatedContractComesBackWithTheError(string cauta, string inlocuieste, string regula)
        {
            var rvs = Export();
            var xml = Xml(rvs);
            // Takes the inner XML of the first Contract element.
            var contract = xml.Substring(xml.IndexOf("<Contract>") + "<Contract>".Length);
            contract = contract.Substring(0, contract.IndexOf("</Contract>"));
            var fisier = Path.ChangeExtension(rvs, "xml");
            // In the first case there is no {0} placeholder, so the contract text is not used.
            File.WriteAllText(fisier, xml.Replace(cauta, string.Format(inlocuieste, contract)));

            using (var stream = File.OpenRead(fisier))
            {
                var erori = NhConfiguration.ValidateXml(stream).BusinessValidationErrors.Select(e => e.Message).ToList();
                // A null rule means the expected message is the duplicate-contract text; otherwise
                // DomainBuilder.Mesaj gives the rule's message.
                Assert.Contains(erori, e => e.Contains(regula == null ? "Contractul nu este unic identificat" : DomainBuilder.Mesaj(regula)));
            }
        }
    }
}
