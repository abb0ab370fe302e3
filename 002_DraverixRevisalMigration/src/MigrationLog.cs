/*
 * Keeps migration progress in a process-wide singleton persisted as XML. GetInstance returns the
 * held instance or reads one from the file, falling back to an empty log. Each Log method updates
 * the public properties and then rewrites the file, and LogMigrationFinished drops the instance
 * and deletes the file. The static fields are not written; only the public read/write properties
 * reach the file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Draverix.Revisal.Migration
{
    [Serializable]
    public class MigrationLog
    {
        private static MigrationLog _instance;
        private static string _baseFilePath;
        /// <summary>
        /// Uses the MigrationLogFile setting alone when no base path was given, and otherwise joins
        /// it to that base with Path.Combine.
        /// </summary>
        private static string FilePath
        {
            get
            {
                if (_baseFilePath != null)
                {
                    return Path.Combine(_baseFilePath, Properties.Settings.Default.MigrationLogFile);
                }
                return Properties.Settings.Default.MigrationLogFile;
            }
        }

        /// <summary>
        /// Outside code obtains instances only through GetInstance.
        /// </summary>
        private MigrationLog()
        {
        }

        public int LastId { get; set; }

        public Guid? LastMappedId { get; set; }

        public Guid? LastMappedParentId { get; set; }

        public int AngajatorId { get; set; }

        public string AngajatorFolder { get; set; }

        public string DataSourcePath { get; set; }

        public string DestinationRootFolder { get; set; }

        public EntityNames LastEntityName { get; set; }

        public bool MigrationStarted { get; set; }

        public int Angajatori { get; set; }

        public int Salariati { get; set; }

        public int Contracte { get; set; }

        public static MigrationLog GetInstance(string baseFilePath)
        {
            // The base path is replaced on every call, even when an instance already exists, so
            // that instance's later writes go to the newly given location.
            _baseFilePath = baseFilePath;
            if (_instance == null)
            {
                // A missing or unreadable file yields null here, and the next check then starts a
                // fresh log with every counter at zero.
                _instance = ReadLastEntity();
            }
            if (_instance == null)
            {
                _instance = new MigrationLog();
            }
            return _instance;
        }

        public static void ClearInstance()
        {
            _instance = null;
        }

        private static MigrationLog ReadLastEntity()
        {
            if (File.Exists(FilePath))
            {
                try
                {
                    // FileShare.None makes the open fail while another handle holds the file; that
                    // failure, like a deserialization error, is swallowed below.
                    using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(MigrationLog));
                        return serializer.Deserialize(fs) as MigrationLog;
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        public void LogLastDatabasePath(string lastDatabasePath, string destinationRootFolder)
        {
            DataSourcePath = lastDatabasePath;
            DestinationRootFolder = destinationRootFolder;
            // Recording a new data source restarts the position at id 0 on the Angajator entity
            // while keeping the counters.
            LastId = 0;
            LastEntityName = EntityNames.Angajator;
            // FileMode.Create truncates an existing file, so each write replaces the whole log
            // with the current state.
            using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MigrationLog));
                serializer.Serialize(fs, this);
            }
        }

        public void LogNewAngajator(int angajatorId, string angajatorFolder)
        {
            AngajatorId = angajatorId;
            AngajatorFolder = angajatorFolder;
            MigrationStarted = true;
            using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MigrationLog));
                serializer.Serialize(fs, this);
            }
        }

        public void LogLastEntity(int id, EntityNames entityName, Guid? mappedId, bool skiped = false)
        {
            //Luam ultima entitate procesata si actualizam log-ul cu infomarmatiile referitoare
            if (entityName != EntityNames.Contract)
            {
                // Reached only for non-contract entities, so contracts leave the last id, mapped
                // id and entity name pointing at the last non-contract entity recorded.
                LastId = id;
                LastMappedId = mappedId;
                LastEntityName = entityName;
            }

            MigrationStarted = true;

            // A skipped entity still updates the position but adds nothing to the counts. Example:
            // LogLastEntity(5, Salariat, g) sets LastId to 5 and raises Salariati by one, while
            // the same call with skiped true only sets LastId.
            switch (entityName)
            {
                case EntityNames.Angajator:
                    if (!skiped)
                    {
                        Angajatori += 1;
                    }
                    break;
                case EntityNames.Salariat:
                    if (!skiped)
                    {
                        Salariati += 1;
                    }
                    break;
                case EntityNames.Contract:
                    if (!skiped)
                    {
                        Contracte += 1;
                    }
                    break;
            }

            using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MigrationLog));
                serializer.Serialize(fs, this);
            }
        }

        public void LogMigrationFinished()
        {
            // The instance is dropped before the delete, so a failed delete leaves the file for
            // the next GetInstance to read back.
            ClearInstance();
            if (File.Exists(FilePath))
            {
                try
                {
                    File.Delete(FilePath);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
