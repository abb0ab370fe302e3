/*
 * Builds one process-wide connection string by replacing the "[datasource]" placeholder in the
 * settings template with a database file path. An Initialize overload must run before
 * ConnectionString is read, because the getter otherwise throws InvalidOperationException.
 */
using System;
using System.IO;


namespace Draverix.Revisal.Migration
{
    internal static class ConfigurationSettings
    {
        private static string _connectionString = null;

        public static void Initialize()
        {
            // The file is checked first, so a missing database fails here with
            // FileNotFoundException rather than at connect time, and any earlier string is kept.
            if (!File.Exists(Properties.Settings.Default.DataSource))
            {
                throw new FileNotFoundException("Datasource file not found", Properties.Settings.Default.DataSource);
            }

            _connectionString = Properties.Settings.Default
                                    .ConnectionStringTemplate.Replace("[datasource]", Properties.Settings.Default.DataSource);
        }

        /// <summary>
        /// Works like the parameterless form but takes the caller's path; a later successful call
        /// replaces the earlier string.
        /// </summary>
        public static void Initialize(string dataSourcePath)
        {
            if (!File.Exists(dataSourcePath))
            {
                throw new FileNotFoundException("Datasource file not found", dataSourcePath);
            }

            _connectionString = Properties.Settings.Default
                                    .ConnectionStringTemplate.Replace("[datasource]", dataSourcePath);
        }

        public static string ConnectionString
        {
            get 
            {
                if (_connectionString == null)
                {
                    throw new InvalidOperationException("ConfigurationSettings.Initialize method must be called first");
                }
                
                return _connectionString;
            }
        }
    }
}
