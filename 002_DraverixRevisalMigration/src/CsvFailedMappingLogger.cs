/*
 * Appends a CSV report of entities that failed mapping to the path in settings. A header line is
 * written on every call, followed by one quoted line per entity with its type, id and a summary.
 * Any exception during writing is swallowed and reported as a false result.
 */
using System.Collections.Generic;
using System.IO;
using Revisal.Entities;
using Draverix.Revisal.Migration.Properties;

namespace Draverix.Revisal.Migration
{
    public class CsvFailedMappingLogger : IFailedMappingLogger
    {
        public const string CsvHeader = "\"Tip\",\"Id\",\"Sumar\"";

        public string CreateLine(AutoMappedAuditableEntity entity)
        {
            // Every field is wrapped in quotes and inner quotes are doubled, so an id text A"B is
            // written as "A""B".
            return
                string.Format("\"{0}\",\"{1}\",\"{2}\"",
                                 entity.EntityName.ToString().CsvEncode(),
                                 entity.Id.ToString().CsvEncode(),
                                 CreateDetails(entity).CsvEncode());
        }

        public string CreateDetails(AutoMappedAuditableEntity entity)
        {
            // Only the three listed entity kinds produce a summary, and any other kind returns
            // null.
            switch (entity.EntityName)
            {
                case EntityNames.Angajator:
                    Angajator angajator = ((AutoMappedAngajator) entity).AngajatorEntity;
                    return angajator.Detalii.ToString();
                case EntityNames.Salariat:
                    Salariat salariat = ((AutoMappedSalariat)entity).SalariatEntity;
                    return salariat.ToString();
                case EntityNames.Contract:
                    Contract contract = ((AutoMappedContract)entity).ContractEntity;
                    return contract.ToString();
            }

            return null;
        }

        public bool LogFailedAutoMappedEntities(IEnumerable<AutoMappedAuditableEntity> entities)
        {
            // Creates the file when it is absent and otherwise appends, so earlier reports are
            // kept and each run adds its own header.
            FileMode fileMode = FileMode.Create;
            if (File.Exists(Settings.Default.FailedMappingsFilePath))
                fileMode = FileMode.Append;

            try
            {
                // FileShare.Read lets other processes read the file while it is being written.
                using (FileStream fileStream = File.Open(Settings.Default.FailedMappingsFilePath, fileMode, FileAccess.Write, FileShare.Read))
                {
                    using (var writer = new StreamWriter(fileStream))
                    {
                        writer.WriteLine(CsvHeader);
                        foreach (AutoMappedAuditableEntity entity in entities)
                        {
                            writer.WriteLine(CreateLine(entity));
                        }
                    }
                }

                return true;
            }
            catch (System.Exception)
            {
                // Lines written before the failure may remain in the file even though the result
                // is false.
                return false;
            }
        }
    }
}
