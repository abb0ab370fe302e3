/*
 * These tests upgrade an employer database with UpgradeDatabase and check the result. An old
 * database gets the current version numbers and COR codes and keeps a GUID-named backup. A file
 * that is not a database comes back with an error, stays unchanged and gets no backup.
 */
using System.IO;
using System.Linq;
using NHibernate.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    public class UpgradeDatabaseTests
    {
        /// <summary>
        /// The backups UpgradeDatabase leaves: the previous file under a GUID name.
        /// </summary>
        private static string[] Copii(string folder)
        {
            // Only .db files whose name is a GUID count as backups.
            return Directory.GetFiles(folder, "*.db").Where(f => Utils.IsGuid(Path.GetFileNameWithoutExtension(f))).ToArray();
        }

        [Fact]
        public void OldDatabaseGetsTheCurrentVersionAndCorCodesAndKeepsABackup()
        {
            // A version 9 database: the template without the current COR codes and with the old version row.
            var folder = TestDatabase.NewEmployerFolder();
            using (var session = NhConfiguration.OpenSession())
            {
                // Emptying Cor and setting the version row to 5 and 9 makes the template look like
                // the old database.
                session.CreateSQLQuery("delete from Cor; update Versiune set Aplicatie = 5, Cor = 9").ExecuteUpdate();
            }

            // An empty string means the upgrade succeeded.
            Assert.Equal("", NhConfiguration.UpgradeDatabase(folder));

            Assert.Single(Copii(folder));
            // The folder is opened again so that the sessions below read the upgraded file.
            NhConfiguration.Initialize(folder);
            using (var session = NhConfiguration.OpenSession())
            {
                var versiune = session.Query<Versiune>().Single();
                Assert.Equal(6, versiune.Aplicatie);
                Assert.Equal(10, versiune.Cor);
                Assert.Equal(9, session.Query<Cor>().Count(c => c.Versiune == 10));
            }
        }

        [Fact]
        public void FileThatIsNotADatabaseComesBackWithTheErrorAndStaysAsItWas()
        {
            var folder = TestDatabase.NewEmployerFolder();
            var fisier = NhConfiguration.GetDbFileName(folder);
            File.WriteAllText(fisier, "nu este o baza de date");

            Assert.Contains("not a database", NhConfiguration.UpgradeDatabase(folder));

            Assert.Equal("nu este o baza de date", File.ReadAllText(fisier));
            Assert.Empty(Copii(folder));
        }
    }
}
