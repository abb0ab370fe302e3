/*
 * Compares the versions recorded in the database's parameters table with the versions configured
 * in the application settings. InitializeDefaultParameters builds the static Default instance from
 * Settings. Initialize, on another instance, loads every name/value row into a shared static
 * dictionary and reads the version entries from it. AllValid then compares that instance with
 * Default, so both calls must come first.
 */
namespace Draverix.Revisal.Migration
{
    using System.Collections.Generic;
    using Draverix.Revisal.Migration.MappingEntities;
    using Draverix.Revisal.Migration.Revisal206TableAdapters;
    using Draverix.Revisal.Migration.Properties;

    public class Parameters
    {
        /// <summary>
        /// Shared by all instances and replaced on each FillParameters call; keys are parameter
        /// names as stored, matched case-sensitively.
        /// </summary>
        private static Dictionary<string, string> _parameters;
        public static Parameters Default;

        /// <summary>
        /// Rows with a null ParameterName are skipped; a repeated name makes Add throw
        /// ArgumentException out of Initialize.
        /// </summary>
        private static void FillParameters()
        {
            var adapter = new TblParametersTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblParametersDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _parameters = new Dictionary<string, string>();
            foreach (Revisal206.TblParametersRow row in dataTable)
            {
                if (!row.IsParameterNameNull())
                {
                    _parameters.Add(row.ParameterName, row.ParameterValue);
                }
            }
        }

        public static void InitializeDefaultParameters()
        {
            Default = new Parameters()
            {
                _versiuneApp = Draverix.Revisal.Migration.Properties.Settings.Default.VersiuneApp,
                _versiuneDb = Draverix.Revisal.Migration.Properties.Settings.Default.VersiuneDB,
                _versiuneCor = Draverix.Revisal.Migration.Properties.Settings.Default.VersiuneCOR,
                _versiuneCaen = Draverix.Revisal.Migration.Properties.Settings.Default.VersiuneCAEN
            };

        }

        private string _versiuneDb;
        private string _versiuneCaen;
        private string _versiuneApp;
        private string _versiuneCor;

        /// <summary>
        /// Reloads the table on every call, then reads each version by its enum member name; a
        /// missing entry leaves its field null.
        /// </summary>
        public void Initialize()
        {
            FillParameters();

            _versiuneDb = GetParameter(ParameterNames.VersiuneDB);
            _versiuneCaen = GetParameter(ParameterNames.VersiuneCAEN);
            _versiuneCor = GetParameter(ParameterNames.VersiuneCOR);
            _versiuneApp = GetParameter(ParameterNames.VersiuneApp);
        }

        /// <summary>
        /// Compares only the app, COR and DB versions; VersiuneCAEN is ignored. Example: if no
        /// VersiuneCOR row exists, VersiuneCOR is null and AllValid is false unless the setting is
        /// also null. Throws NullReferenceException if InitializeDefaultParameters has not run.
        /// </summary>
        public bool AllValid
        {
            get
            {
                return Default.VersiuneApp == VersiuneApp
                       && Default.VersiuneCOR == VersiuneCOR
                       && Default.VersiuneDB == VersiuneDB;
            }
        }

        /// <summary>
        /// The key is name.ToString(), so a stored ParameterName must match the enum member's
        /// identifier exactly.
        /// </summary>
        private static string GetParameter(ParameterNames name)
        {
            if (_parameters == null)
                return null;

            if (_parameters.ContainsKey(name.ToString()))
                return _parameters[name.ToString()];

            return null;
        }

        public string VersiuneDB
        {
            get { return _versiuneDb; }
        }

        public string VersiuneCAEN
        {
            get { return _versiuneCaen; }
        }

        public string VersiuneApp
        {
            get { return _versiuneApp; }
        }

        public string VersiuneCOR
        {
            get { return _versiuneCor; }
        }
    }
}
