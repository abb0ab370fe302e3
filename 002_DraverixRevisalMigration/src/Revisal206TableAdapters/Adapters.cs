/*
 * Reads legacy Access tables over OLE DB into the typed tables of Revisal206. Each concrete
 * adapter names its filter columns through the base constructor. On first use, the base class
 * builds the data adapter, the connection and the SELECT commands from the columns of a fresh
 * TTable, so the query text follows the row class's properties. Fill loads a whole table into a
 * caller's table, the GetBy methods run a filtered command and return a new table, and the
 * active-employee count runs its own scalar query on the same connection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;

namespace Draverix.Revisal.Migration.Revisal206TableAdapters
{
    /// <summary>
    /// What the designer generates for each read-only Revisal206 adapter (see
    /// TblContracteTableAdapter): a lazily built OleDbDataAdapter whose mapping routes "Table" into
    /// the typed DataTable, a connection from the ReviSal206ConnectionString setting, and a command
    /// collection where index 0 selects the table's columns and index i the rows whose column
    /// filters[i-1] equals the one positional parameter.
    /// </summary>
    [DesignerCategory("code")]
    public abstract class Revisal206TableAdapter<TTable> : Component where TTable : DataTable, new()
    {
        /// <summary>
        /// These are created on first access through their properties and then reused, so within
        /// one adapter instance all commands share one connection and one data adapter.
        /// </summary>
        private OleDbDataAdapter _adapter;
        private OleDbConnection _connection;
        private OleDbCommand[] _commandCollection;
        private readonly string[] _filters;

        /// <summary>
        /// An empty filter list, as the reference-table adapters pass, yields only the unfiltered
        /// command at index 0; the order of the filters fixes the command indexes the GetBy callers
        /// use.
        /// </summary>
        protected Revisal206TableAdapter(params string[] filters)
        {
            _filters = filters;
        }

        protected internal OleDbDataAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                {
                    _adapter = new OleDbDataAdapter();
                    var table = new TTable();
                    // Fill results arrive under the source table name "Table"; mapping it to the
                    // typed table's name, with each column mapped to itself, makes the adapter
                    // fill the existing typed columns.
                    var tableMapping = new DataTableMapping("Table", table.TableName);
                    foreach (DataColumn column in table.Columns)
                        tableMapping.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                    _adapter.TableMappings.Add(tableMapping);
                }
                return _adapter;
            }
        }

        internal OleDbConnection Connection
        {
            get
            {
                // Built from the setting on first use; a ConnectionString assigned later changes
                // this same object, which every command already holds.
                if (_connection == null)
                    _connection = new OleDbConnection(Properties.Settings.Default.ReviSal206ConnectionString);
                return _connection;
            }
        }

        public string ConnectionString
        {
            get { return Connection.ConnectionString; }
            set { Connection.ConnectionString = value; }
        }

        protected OleDbCommand[] CommandCollection
        {
            get
            {
                if (_commandCollection == null)
                {
                    var table = new TTable();
                    // Example: for TblContracteHistoryDataTable the text is SELECT
                    // ContractHistoryID, ContractID FROM TblContracteHistory, with the columns
                    // taken from the row class's properties.
                    var select = "SELECT " + string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) + " FROM " + table.TableName;
                    _commandCollection = new OleDbCommand[_filters.Length + 1];
                    _commandCollection[0] = new OleDbCommand(select, Connection);
                    for (int i = 0; i < _filters.Length; i++)
                    {
                        // OLE DB binds "?" by position, so each filtered command has exactly one
                        // parameter; for TblAngajatiTableAdapter, index 1 adds WHERE (AngajatID =
                        // ?) and index 2 WHERE (AngajatorID = ?).
                        _commandCollection[i + 1] = new OleDbCommand(select + " WHERE (" + _filters[i] + " = ?)", Connection);
                        // Typed as Integer to match the int values GetBy receives.
                        _commandCollection[i + 1].Parameters.Add(new OleDbParameter(_filters[i], OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, _filters[i], DataRowVersion.Current, false, null));
                    }
                }
                return _commandCollection;
            }
        }

        public virtual int Fill(TTable dataTable)
        {
            // Set on every call because GetBy switches this same adapter to a filtered command.
            Adapter.SelectCommand = CommandCollection[0];
            // Clearing first makes the table hold only this load; Fill returns the number of rows
            // it added and opens and closes the connection itself if it was closed.
            dataTable.Clear();
            return Adapter.Fill(dataTable);
        }

        protected TTable GetBy(int commandIndex, int value)
        {
            // commandIndex must lie between 1 and the number of filters, because the command at
            // index 0 has no parameter to set.
            Adapter.SelectCommand = CommandCollection[commandIndex];
            Adapter.SelectCommand.Parameters[0].Value = value;
            // Each call fills a new table, so tables returned by earlier calls are left unchanged.
            var dataTable = new TTable();
            Adapter.Fill(dataTable);
            return dataTable;
        }
    }

    public class TblAngajatoriTableAdapter : Revisal206TableAdapter<Revisal206.TblAngajatoriDataTable>
    {
        public TblAngajatoriTableAdapter() : base("AngajatorID") { }
        /// <summary>
        /// Index 1 is the AngajatorID filter passed to the base constructor.
        /// </summary>
        public virtual Revisal206.TblAngajatoriDataTable GetByID(int AngajatorID) => GetBy(1, AngajatorID);
    }

    public class TblAngajatoriHistoryTableAdapter : Revisal206TableAdapter<Revisal206.TblAngajatoriHistoryDataTable>
    {
        public TblAngajatoriHistoryTableAdapter() : base("AngajatorID") { }
        public virtual Revisal206.TblAngajatoriHistoryDataTable GetByAngajatorID(int AngajatorID) => GetBy(1, AngajatorID);
    }

    public class TblAngajatiTableAdapter : Revisal206TableAdapter<Revisal206.TblAngajatiDataTable>
    {
        public TblAngajatiTableAdapter() : base("AngajatID", "AngajatorID") { }
        public virtual Revisal206.TblAngajatiDataTable GetByID(int AngajatID) => GetBy(1, AngajatID);
        /// <summary>
        /// Index 2 because AngajatorID is the second filter passed in this constructor.
        /// </summary>
        public virtual Revisal206.TblAngajatiDataTable GetByAngajatorID(int AngajatorID) => GetBy(2, AngajatorID);

        /// <summary>
        /// An employee counts as active when one of its contracts is not ended (ContractIncetat
        /// other than 1), the test AutoMappedSalariat.LoadChildren applies to the contracts it migrates.
        /// </summary>
        public virtual int? GetCountAngajatiActiviByAngajatorID(int AngajatorID)
        {
            // IS NULL is needed alongside <> 1, because a comparison with NULL is not true and
            // contracts with no ContractIncetat value would otherwise be left out. The command is
            // built per call rather than added to CommandCollection, so the GetBy indexes are
            // unchanged.
            var command = new OleDbCommand("SELECT COUNT(*) FROM TblAngajati WHERE (AngajatorID = ?) AND AngajatID IN " +
                "(SELECT AngajatID FROM TblContracte WHERE (ContractIncetat IS NULL OR ContractIncetat <> 1))", Connection);
            command.Parameters.Add(new OleDbParameter("AngajatorID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "AngajatorID", DataRowVersion.Current, false, AngajatorID));
            // The connection may already be open; the state saved here decides whether this method
            // closes it again.
            var previousConnectionState = command.Connection.State;
            if ((command.Connection.State & ConnectionState.Open) != ConnectionState.Open)
                command.Connection.Open();
            object returnValue;
            try
            {
                returnValue = command.ExecuteScalar();
            }
            finally
            {
                // Closed only if it was closed on entry, so a connection that was already open
                // stays open for whoever opened it.
                if (previousConnectionState == ConnectionState.Closed)
                    command.Connection.Close();
            }
            // COUNT(*) yields a row even when nothing matches, giving 0; null is returned only for
            // a null or DBNull result, and Convert.ToInt32 accepts whatever numeric type the
            // provider returns.
            return returnValue == null || returnValue is DBNull ? (int?)null : Convert.ToInt32(returnValue);
        }
    }

    public class TblAngajatiHistoryTableAdapter : Revisal206TableAdapter<Revisal206.TblAngajatiHistoryDataTable>
    {
        public TblAngajatiHistoryTableAdapter() : base("AngajatID") { }
        public virtual Revisal206.TblAngajatiHistoryDataTable GetByAngajatID(int AngajatID) => GetBy(1, AngajatID);
    }

    public class TblContracteHistoryTableAdapter : Revisal206TableAdapter<Revisal206.TblContracteHistoryDataTable>
    {
        public TblContracteHistoryTableAdapter() : base("ContractID") { }
        public virtual Revisal206.TblContracteHistoryDataTable GetByContractID(int ContractID) => GetBy(1, ContractID);
    }

    public class TblContracteConduceriTableAdapter : Revisal206TableAdapter<Revisal206.TblContracteConduceriDataTable>
    {
        public TblContracteConduceriTableAdapter() : base("ContractID") { }
        public virtual Revisal206.TblContracteConduceriDataTable GetByContractID(int ContractID) => GetBy(1, ContractID);
    }

    /// <summary>
    /// These reference-table adapters pass no filters, so Fill is the only query they offer.
    /// </summary>
    public class TblStariSocietateTableAdapter : Revisal206TableAdapter<Revisal206.TblStariSocietateDataTable> { }
    public class TblParametersTableAdapter : Revisal206TableAdapter<Revisal206.TblParametersDataTable> { }
    public class TblLocalitatiTableAdapter : Revisal206TableAdapter<Revisal206.TblLocalitatiDataTable> { }
    public class TblCorTableAdapter : Revisal206TableAdapter<Revisal206.TblCorDataTable> { }
    public class TblDomeniiActivitateTableAdapter : Revisal206TableAdapter<Revisal206.TblDomeniiActivitateDataTable> { }
    public class TblFormeJuridiceTableAdapter : Revisal206TableAdapter<Revisal206.TblFormeJuridiceDataTable> { }
    public class TblFormeOrganizareTableAdapter : Revisal206TableAdapter<Revisal206.TblFormeOrganizareDataTable> { }
    public class TblFormeProprietateTableAdapter : Revisal206TableAdapter<Revisal206.TblFormeProprietateDataTable> { }
    public class TblTipuriSocietateTableAdapter : Revisal206TableAdapter<Revisal206.TblTipuriSocietateDataTable> { }
    public class TblCetateniiTableAdapter : Revisal206TableAdapter<Revisal206.TblCetateniiDataTable> { }
    public class TblNationalitatiTableAdapter : Revisal206TableAdapter<Revisal206.TblNationalitatiDataTable> { }
    public class TblJudeteTableAdapter : Revisal206TableAdapter<Revisal206.TblJudeteDataTable> { }
    public class TblTipuriActeIdentitateTableAdapter : Revisal206TableAdapter<Revisal206.TblTipuriActeIdentitateDataTable> { }
    public class TblTipuriContracteTableAdapter : Revisal206TableAdapter<Revisal206.TblTipuriContracteDataTable> { }
    public class TblTipuriDurataTableAdapter : Revisal206TableAdapter<Revisal206.TblTipuriDurataDataTable> { }
    public class TblTipuriNormaTableAdapter : Revisal206TableAdapter<Revisal206.TblTipuriNormaDataTable> { }
    public class TblTemeiuriLegaleTableAdapter : Revisal206TableAdapter<Revisal206.TblTemeiuriLegaleDataTable> { }
}
