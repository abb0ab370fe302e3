/*
 * Moves contracts' Cor references from version 9 to version 10. SaveDictionary combines a
 * code-to-code mapping file with the Cor table, checks the result and serializes a map from old
 * Cor Id to new Cor Id into CorMapper.bin. UpdateAngajator loads that map into a static field the
 * first time it is needed, then rewrites the CorId of each contract not yet updated using raw SQL
 * and audits every change. UpdateCor does this for the current folder and for every other
 * configured Angajator folder, switching the active folder and restoring it afterwards. Both
 * binary files are read through a binder that admits only the listed dictionary, pair, Guid and
 * comparer types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using uNhAddIns.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(ICorMapping))]
    public class CorMapping : ICorMapping
    {
        /// <summary>
        /// Static, so all instances share one map, loaded at most once unless SaveDictionary
        /// rebuilds it; version 9 codes mapped to 0 point to Guid.Empty.
        /// </summary>
        private static Dictionary<Guid, Guid> corDictionary;

        /// <summary>
        /// Captured at construction and written as DataConsemnare on every audit this instance
        /// records.
        /// </summary>
        DateTime corDataConsemnare = DateTime.Now.Date;

        [Import]
        public ISettings Settings { get; set; }

        [Import]
        public IApplication Application { get; set; }

        public void SaveDictionary()
        {
            var binaryFormatter = new BinaryFormatter { Binder = new MappingBinder() };
            Dictionary<int, int> codeMapper;

            // Reads a version 9 code to version 10 code map from the application base directory.
            using (var readFile = File.OpenRead(AppDomain.CurrentDomain.BaseDirectory + "CodeMapper.bin"))
            {
                codeMapper = (Dictionary<int, int>)binaryFormatter.Deserialize(readFile);
            }

            using (var session = NhConfiguration.OpenSession())
            {
                BuildCorIdMapper(codeMapper, session);
            }

            using (var writeFile = File.OpenWrite(GetDictionaryPath()))
            {
                binaryFormatter.Serialize(writeFile, corDictionary);
            }
        }

        private static void BuildCorIdMapper(Dictionary<int, int> codeMapper, ISession session)
        {
            // Citeste lista completa de coduri
            var corVechi = session.Query<Cor>().Where(c => c.Versiune == 9).ToDictionary(c => c.Cod, c => c.Id);
            var cor10 = session.Query<Cor>().Where(c => c.Versiune == 10).ToDictionary(c => c.Cod, c => c.Id);
            // Code 0 maps to Guid.Empty, which marks old codes with no version 10 counterpart;
            // UpdateContractCor rejects those.
            cor10.Add(0, Guid.Empty);

            // Assert ca fiecare cod din lista veche are un cod corespondent in dictionar
            CheckForMissingCodes(codeMapper, corVechi);

            // Assert ca nicio meserie veche nu apare in dictionar si nu are copil in cor nou.
            CheckForInvalidCodes(session);
            
            // Construieste map-ul
            corDictionary = corVechi.ToDictionary(cor => cor.Value, cor => cor10[codeMapper[cor.Key]]);
        }

        private static void CheckForInvalidCodes(ISession session)
        {
            // Finds codes that are leaves in version 9 but have children in version 10; any such
            // code stops the build, listed space-separated.
            var codAniulate = session.Query<Cor>().Where(c => c.Versiune == 9 && !c.Children.Any()).Select(c => c.Cod).ToArray().Intersect(
                session.Query<Cor>().Where(c => c.Versiune == 10 && c.Children.Any()).Select(c => c.Cod)).Aggregate("", (s, cod) => s + cod + " ");
            if (codAniulate.Length > 0)
                throw new Exception("Coduri fara copii care acum au : " + codAniulate);
        }

        private static void CheckForMissingCodes(Dictionary<int, int> codeMapper, Dictionary<int, Guid> corVechi)
        {
            // Every version 9 code must be a key of codeMapper; any that are missing are listed
            // space-separated in the exception.
            string missingCodes = corVechi.Keys.Except(codeMapper.Keys).Aggregate("", (s, cod) => s + cod + " ");
            if (missingCodes.Length > 0)
                throw new Exception("Missing codes from the mapping : " + missingCodes);
        }

        private string GetDictionaryPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CorMapper.bin");
        }

        private void LoadDictionary()
        {
            using (var readFile = File.OpenRead(GetDictionaryPath()))
            {
                corDictionary = (Dictionary<Guid, Guid>)new BinaryFormatter { Binder = new MappingBinder() }.Deserialize(readFile);
            }
        }

        public void UpdateCor()
        {
            Trace.WriteLine("Start update COR");

            // Tracks the last folder initialized, so the finally block can tell whether the
            // original folder must be restored.
            var folderInitializat = Settings.Folder;
            try
            {
                UpdateAngajator(Settings.GetAngajatorInfo());

                // The current folder is excluded here because it was already handled above with
                // the settings' own info.
                foreach (var angajatorItem in Settings.Angajatori.Where(a => a.Folder != Settings.Folder))
                {
                    Settings.InitializeazaAngajator(angajatorItem.Folder);
                    folderInitializat = angajatorItem.Folder;
                    UpdateAngajator(angajatorItem);
                }

                // Saved once after all updates, since UpdateAngajator only saves when it is called
                // without an argument.
                Settings.Save();
            }
            catch (Exception exc)
            {
                // An error stops the remaining folders from being processed; it is reported and
                // not rethrown.
                LogError(exc);
            }
            finally
            {
                // Make sure we restore the registry to the initial folder.
                if (Settings.Folder != folderInitializat)
                {
                    Settings.InitializeazaAngajator(Settings.Folder);
                }
            }
            Trace.WriteLine("End update COR");
        }

        private void LogError(Exception ex)
        {
            Application.LogErrorWithMessageBox(ex);
        }

        private ActionResult UpdateContractCor(ISession session, KeyValuePair<Guid, Guid> map)
        {
            // map.Value is the contract's current Cor Id; a Cor that is not in the map throws
            // KeyNotFoundException.
            var nouCor = corDictionary[map.Value];

            if (nouCor == Guid.Empty)
            {
                return ActionResult.Error;
            }

            // Changes the column directly in SQL rather than through the mapped Contract.
            var multiQuery = session.CreateSQLQuery("update Contract set CorId = :newCorId where Id = :id");
            multiQuery.SetGuid("newCorId", nouCor);
            multiQuery.SetGuid("id", map.Key);
            multiQuery.ExecuteUpdate();

            Audit(session, map);

            return ActionResult.Success;
        }

        /// <summary>
        /// Temporarily sets DataConsemnare and TipOperatie so that an ActualizareContract audit is
        /// recorded, and restores both in finally even if Audit throws.
        /// </summary>
        private void Audit(ISession session, KeyValuePair<Guid, Guid> map)
        {
            Contract c = session.Get<Contract>(map.Key);
            var tipOperatie = c.TipOperatie;

            var dataInreg = c.DataConsemnare;
            try
            {
                c.DataConsemnare = corDataConsemnare;
                c.SetTipOperatie(TipOperatie.ActualizareContract);
                c.Audit(session);
            }
            finally
            {
                c.SetTipOperatie(tipOperatie);
                c.DataConsemnare = dataInreg;
            }
        }

        public bool UpdateAngajator(AngajatorInfo angajatorInfo = null)
        {
            // Loads the map from CorMapper.bin on first use.
            if (corDictionary == null)
            {
                LoadDictionary();
            }

            bool updatedSuccessfully;

            using (var batcher = new Batcher(false))
            {
                var contracte = batcher.Session.GetContracteNeactualizate();
                // One (contract Id, Cor Id) pair per contract is handed to batcher.Execute
                // together with UpdateContractCor and LogError.
                var corIds = contracte.Select(c => new KeyValuePair<Guid, Guid>(c.Id, c.Cor.Id));
                updatedSuccessfully = batcher.Execute(corIds, UpdateContractCor, LogError);

                if (updatedSuccessfully) 
                {
                    // Without an argument, the current settings' info is updated and saved here;
                    // with one, saving is left to the caller.
                    AngajatorInfo angajator = angajatorInfo == null ? Settings.GetAngajatorInfo() : angajatorInfo;
                    angajator.IsUpdated = batcher.Session.AreUltimulCor();
                    if (angajatorInfo == null) Settings.Save();
                }
            }

            return updatedSuccessfully;
        }

        /// <summary>
        /// Restricts BinaryFormatter to the listed types; any other type name in the file throws
        /// SerializationException.
        /// </summary>
        private sealed class MappingBinder : SerializationBinder
        {
            private static readonly Type[] AllowedTypes =
            {
                typeof(Dictionary<int, int>), typeof(Dictionary<Guid, Guid>),
                typeof(KeyValuePair<int, int>), typeof(KeyValuePair<Guid, Guid>),
                typeof(KeyValuePair<int, int>[]), typeof(KeyValuePair<Guid, Guid>[]),
                typeof(Guid), EqualityComparer<int>.Default.GetType(), EqualityComparer<Guid>.Default.GetType()
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is resolved by assembly-qualified name; a type that cannot be resolved
                // counts as not allowed.
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || Array.IndexOf(AllowedTypes, type) < 0)
                    throw new SerializationException("Unexpected type in mapping file: " + typeName);
                return type;
            }
        }
    }
}
