using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using Draverix.Revisal.Migration.Revisal206TableAdapters;
using System.Diagnostics;

namespace Draverix.Revisal.Migration.Revisal206TableAdapters 
{
	/// <summary>
	///Represents the connection and commands used to retrieve and save data.
	///</summary>
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.DataObjectAttribute(true)]
	[global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
	public class TblContracteTableAdapter : Component, IRepositoryTableAdapter<Revisal206.TblContracteRow>
	{
		/// <summary>
		/// Created by InitAdapter on the first read of Adapter and kept for the life of this
		/// object. It holds the column mapping and the insert, update and delete commands. Each
		/// query method reassigns its SelectCommand before filling, so the last query run decides
		/// what a later Adapter.Fill would read.
		/// </summary>
		private OleDbDataAdapter _adapter;
        /// <summary>
        /// Single connection object shared by the adapter's commands and by every entry of the
        /// command array. It stays null until the first read of Connection, when InitConnection
        /// builds it from application settings. Because all commands hold this same reference, a
        /// change to its ConnectionString through the ConnectionString property reaches all of them
        /// at once.
        /// </summary>
        private OleDbConnection _connection;
        /// <summary>
        /// Set only through the Transaction property. That setter reads CommandCollection and
        /// Adapter, which forces both to be built first, so every command that exists on this
        /// instance receives the value.
        /// </summary>
        private OleDbTransaction _transaction;
        /// <summary>
        /// Filled by InitCommandCollection with four select commands: index 0 reads the whole
        /// table, 1 filters by AngajatID, 2 by AngajatorID and 3 by ContractID. The query methods
        /// pick an entry by this index, so reordering the array means changing those methods as
        /// well.
        /// </summary>
        private global::System.Data.OleDb.OleDbCommand[] _commandCollection;
        /// <summary>
        /// Backing store for ClearBeforeFill. The constructor sets it to true, so by default Fill
        /// empties the target table before reading.
        /// </summary>
        private bool _clearBeforeFill;
        /// <summary>
        /// Only sets ClearBeforeFill. The connection, adapter and commands are all built lazily on
        /// first use, so constructing this object opens nothing and reads no settings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public TblContracteTableAdapter()
		{
			// With true, repeated Fill calls into the same table replace its rows instead of
			// piling the new results on top of the earlier ones.
			this.ClearBeforeFill = true;
		}

		/// <summary>
		/// Exposes the adapter to derived and same-assembly code and builds it on first access.
		/// Every query, update and insert method goes through this property rather than the field,
		/// which guarantees InitAdapter has run before any command is touched.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal System.Data.OleDb.OleDbDataAdapter Adapter
        {
			get
			{
				// A null field means InitAdapter has not run yet. The field is assigned only
				// inside InitAdapter, and InitAdapter is called only from here, so the mapping and
				// commands are built once per instance.
				if ((this._adapter == null)) {
					this.InitAdapter();
				}
				return this._adapter;
            }
        }

        /// <summary>
        /// Gets the shared connection, creating it from the settings string on first read. Setting
        /// it replaces the connection used by the adapter's insert, delete and update commands and
        /// by every non-null entry of the command array. When a query sets the adapter's
        /// SelectCommand, it is one of those array entries, so it follows the change too.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal OleDbConnection Connection
        {
			get {
				if ((this._connection == null)) {
					this.InitConnection();
				}
				return this._connection;
            }
			// Replacing the connection lets a caller run all of these commands on a connection it
			// created, opened and controls itself.
			set {
				// The field is stored before Adapter is read on the next line. If the adapter does
				// not exist yet, InitAdapter runs during that read, and its commands pick up this
				// new value through the Connection getter instead of building a connection from
				// settings.
				this._connection = value;
				// Each command is null-checked so the setter works whatever commands the adapter
				// holds; with InitAdapter as shown, all three are present.
				if ((this.Adapter.InsertCommand != null)) {
					this.Adapter.InsertCommand.Connection = value;
				}
				if ((this.Adapter.DeleteCommand != null)) {
					this.Adapter.DeleteCommand.Connection = value;
				}
				if ((this.Adapter.UpdateCommand != null)) {
					this.Adapter.UpdateCommand.Connection = value;
				}
				// Reading CommandCollection builds the four select commands if needed, and during
				// that build they already take the new connection from the field. The loop then
				// assigns it once more, which changes nothing.
				for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
					if ((this.CommandCollection[i] != null)) {
						((System.Data.OleDb.OleDbCommand)(this.CommandCollection[i])).Connection = value;
					}
				}
            }
        }

        /// <summary>
        /// Transaction under which the commands run when a caller manages one. The getter only
        /// returns the field. The setter copies the value, including null, onto every select
        /// command and onto the adapter's delete, insert and update commands, so setting null
        /// detaches all of them from a transaction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal OleDbTransaction Transaction
        {
			get {
				return this._transaction;
            }
			set {
				this._transaction = value;
				// Unlike in the Connection setter, entries are not null-checked here.
				// InitCommandCollection fills all four slots, so each one receives the value.
				for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
					this.CommandCollection[i].Transaction = this._transaction;
				}
				// The Adapter getter builds the adapter on demand and so never returns null; the
				// first half of each condition always holds, and the command checks decide.
				if (((this.Adapter != null) 
							&& (this.Adapter.DeleteCommand != null))) {
					this.Adapter.DeleteCommand.Transaction = this._transaction;
				}
				if (((this.Adapter != null) 
							&& (this.Adapter.InsertCommand != null))) {
					this.Adapter.InsertCommand.Transaction = this._transaction;
				}
				if (((this.Adapter != null) 
							&& (this.Adapter.UpdateCommand != null))) {
					this.Adapter.UpdateCommand.Transaction = this._transaction;
				}
            }
        }

        /// <summary>
        /// Builds and returns the select command array on first access. It is protected, so only
        /// this class and subclasses pick commands from it by index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::System.Data.OleDb.OleDbCommand[] CommandCollection
        {
			// The first read runs InitCommandCollection, which in turn reads Connection and so
			// also creates the shared connection if it does not exist yet.
			get {
				if ((this._commandCollection == null)) {
					this.InitCommandCollection();
				}
				return this._commandCollection;
            }
        }

        /// <summary>
        /// When true, Fill clears the passed table before loading it. When false, Fill loads the
        /// new result on top of whatever rows the table already holds. GetData and the GetBy
        /// methods never look at it, because they always fill a brand-new table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill
        {
			get {
				return this._clearBeforeFill;
            }
			set {
				this._clearBeforeFill = value;
            }
        }

        /// <summary>
        /// Builds the adapter once. It creates a mapping from the result set to the TblContracte
        /// data table, then the delete, insert and update commands, whose parameters are bound to
        /// row columns by SourceColumn and DataRowVersion. In each command the order of
        /// Parameters.Add calls must follow the order of the ? marks in its SQL text, because OLE
        /// DB text commands bind parameters by position and ignore their names. The typed Insert,
        /// Update and Delete methods also address these parameters by index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter()
        {
			this._adapter = new OleDbDataAdapter();
			// A single mapping lets Fill and Update translate between source names and data set
			// names. Every column here maps to itself, so the mapping's real effect is the table
			// name.
			System.Data.Common.DataTableMapping tableMapping = new System.Data.Common.DataTableMapping();
			// "Table" is the name DataAdapter.Fill gives to the first result set, so this entry
			// routes query results into the TblContracte table of the data set.
			tableMapping.SourceTable = "Table";
			tableMapping.DataSetTable = "TblContracte";
			// 31 column mappings follow, one per column selected by the queries in the command
			// array, each mapping a name to the same name.
			tableMapping.ColumnMappings.Add("ContractID", "ContractID");
			tableMapping.ColumnMappings.Add("AngajatorID", "AngajatorID");
			tableMapping.ColumnMappings.Add("AngajatorIniID", "AngajatorIniID");
			tableMapping.ColumnMappings.Add("AngajatID", "AngajatID");
			tableMapping.ColumnMappings.Add("AngajatIniID", "AngajatIniID");
			tableMapping.ColumnMappings.Add("CorID", "CorID");
			tableMapping.ColumnMappings.Add("TipDurataID", "TipDurataID");
			tableMapping.ColumnMappings.Add("TipNormaID", "TipNormaID");
			tableMapping.ColumnMappings.Add("ContractTipID", "ContractTipID");
			tableMapping.ColumnMappings.Add("ContractNumar", "ContractNumar");
			tableMapping.ColumnMappings.Add("ContractNumarITM", "ContractNumarITM");
			tableMapping.ColumnMappings.Add("ContractDataInceput", "ContractDataInceput");
			tableMapping.ColumnMappings.Add("ContractDataSfirsit", "ContractDataSfirsit");
			tableMapping.ColumnMappings.Add("TemeiIncetareID", "TemeiIncetareID");
			tableMapping.ColumnMappings.Add("ContractIncetat", "ContractIncetat");
			tableMapping.ColumnMappings.Add("ContractDataIncetarii", "ContractDataIncetarii");
			tableMapping.ColumnMappings.Add("TemeiReactivareID", "TemeiReactivareID");
			tableMapping.ColumnMappings.Add("ContractDataReactivare", "ContractDataReactivare");
			tableMapping.ColumnMappings.Add("ContractTemeiIncetare", "ContractTemeiIncetare");
			tableMapping.ColumnMappings.Add("ContractDetalii", "ContractDetalii");
			tableMapping.ColumnMappings.Add("ContractData", "ContractData");
			tableMapping.ColumnMappings.Add("ContractDataITM", "ContractDataITM");
			tableMapping.ColumnMappings.Add("ContractGUID", "ContractGUID");
			tableMapping.ColumnMappings.Add("ContractDataInf", "ContractDataInf");
			tableMapping.ColumnMappings.Add("TipActID", "TipActID");
			tableMapping.ColumnMappings.Add("TipOperatie", "TipOperatie");
			tableMapping.ColumnMappings.Add("MotivModificareID", "MotivModificareID");
			tableMapping.ColumnMappings.Add("MotivModificareExplicatie", "MotivModificareExplicatie");
			tableMapping.ColumnMappings.Add("DataOperarii", "DataOperarii");
			tableMapping.ColumnMappings.Add("AuditDate", "AuditDate");
			tableMapping.ColumnMappings.Add("CreationDate", "CreationDate");
			this._adapter.TableMappings.Add(tableMapping);
			// Delete command, used both by the adapter for rows in Deleted state and by the typed
			// Delete method. It removes a row only if the key and every compared column still hold
			// their original values.
			this._adapter.DeleteCommand = new OleDbCommand();
			// Reading Connection here creates the shared connection if it does not exist yet, so
			// the adapter's commands and the select commands end up on the same object.
			this._adapter.DeleteCommand.Connection = this.Connection;
			// Optimistic concurrency check: the key must match, and for each other compared column
			// a pair of ? marks either accepts NULL or demands equality. With AngajatorID
			// originally 42, the flag is 0 and the value is 42, so (0 = 1 AND AngajatorID IS NULL)
			// OR (AngajatorID = 42) reduces to AngajatorID = 42. With it originally NULL, the flag
			// is 1 and the value is NULL, so only a NULL column matches, because = NULL is never
			// true. ContractTemeiIncetare, ContractDetalii and MotivModificareExplicatie do not
			// appear in this WHERE clause.
			this._adapter.DeleteCommand.CommandText = @"DELETE FROM `TblContracte` WHERE ((`ContractID` = ?) AND ((? = 1 AND `AngajatorID` IS NULL) OR (`AngajatorID` = ?)) AND ((? = 1 AND `AngajatorIniID` IS NULL) OR (`AngajatorIniID` = ?)) AND ((? = 1 AND `AngajatID` IS NULL) OR (`AngajatID` = ?)) AND ((? = 1 AND `AngajatIniID` IS NULL) OR (`AngajatIniID` = ?)) AND ((? = 1 AND `CorID` IS NULL) OR (`CorID` = ?)) AND ((? = 1 AND `TipDurataID` IS NULL) OR (`TipDurataID` = ?)) AND ((? = 1 AND `TipNormaID` IS NULL) OR (`TipNormaID` = ?)) AND ((? = 1 AND `ContractTipID` IS NULL) OR (`ContractTipID` = ?)) AND ((? = 1 AND `ContractNumar` IS NULL) OR (`ContractNumar` = ?)) AND ((? = 1 AND `ContractNumarITM` IS NULL) OR (`ContractNumarITM` = ?)) AND ((? = 1 AND `ContractDataInceput` IS NULL) OR (`ContractDataInceput` = ?)) AND ((? = 1 AND `ContractDataSfirsit` IS NULL) OR (`ContractDataSfirsit` = ?)) AND ((? = 1 AND `TemeiIncetareID` IS NULL) OR (`TemeiIncetareID` = ?)) AND ((? = 1 AND `ContractIncetat` IS NULL) OR (`ContractIncetat` = ?)) AND ((? = 1 AND `ContractDataIncetarii` IS NULL) OR (`ContractDataIncetarii` = ?)) AND ((? = 1 AND `TemeiReactivareID` IS NULL) OR (`TemeiReactivareID` = ?)) AND ((? = 1 AND `ContractDataReactivare` IS NULL) OR (`ContractDataReactivare` = ?)) AND ((? = 1 AND `ContractData` IS NULL) OR (`ContractData` = ?)) AND ((? = 1 AND `ContractDataITM` IS NULL) OR (`ContractDataITM` = ?)) AND ((? = 1 AND `ContractGUID` IS NULL) OR (`ContractGUID` = ?)) AND ((? = 1 AND `ContractDataInf` IS NULL) OR (`ContractDataInf` = ?)) AND ((? = 1 AND `TipActID` IS NULL) OR (`TipActID` = ?)) AND ((? = 1 AND `TipOperatie` IS NULL) OR (`TipOperatie` = ?)) AND ((? = 1 AND `MotivModificareID` IS NULL) OR (`MotivModificareID` = ?)) AND ((? = 1 AND `DataOperarii` IS NULL) OR (`DataOperarii` = ?)) AND ((? = 1 AND `AuditDate` IS NULL) OR (`AuditDate` = ?)) AND ((? = 1 AND `CreationDate` IS NULL) OR (`CreationDate` = ?)))";
			this._adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			// Parameter 0 binds the original ContractID. The remaining 54 come in pairs, an
			// IsNull_ flag followed by the Original_ value, in the same order as the column pairs
			// of the WHERE clause.
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractID", System.Data.DataRowVersion.Original, false, null));
			// SourceColumnNullMapping is true on this flag parameter. During adapter.Update it
			// therefore receives 1 when the row's original AngajatorID is null and 0 otherwise,
			// rather than the column value itself. That is why every flag is typed Integer, even
			// for text and date columns.
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_AngajatorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatorIniID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorIniID", System.Data.DataRowVersion.Original, true, null));
			// AngajatorIniID is compared as text, unlike AngajatorID, so its flag stays Integer
			// while its value parameter is VarWChar.
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_AngajatorIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorIniID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_AngajatID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatIniID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatIniID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_AngajatIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatIniID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_CorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CorID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_CorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CorID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_TipDurataID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipDurataID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_TipDurataID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipDurataID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_TipNormaID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipNormaID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_TipNormaID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipNormaID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractTipID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTipID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractTipID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTipID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractNumar", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumar", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractNumar", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumar", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractNumarITM", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumarITM", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractNumarITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumarITM", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataInceput", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInceput", System.Data.DataRowVersion.Original, true, null));
			// Contract dates such as ContractDataInceput are bound as VarWChar strings, so the
			// concurrency check compares them as text; the same date written in a different text
			// form would not match.
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractDataInceput", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInceput", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataSfirsit", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataSfirsit", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractDataSfirsit", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataSfirsit", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_TemeiIncetareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiIncetareID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_TemeiIncetareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiIncetareID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractIncetat", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractIncetat", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractIncetat", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractIncetat", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataIncetarii", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataIncetarii", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractDataIncetarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataIncetarii", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_TemeiReactivareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiReactivareID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_TemeiReactivareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiReactivareID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataReactivare", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataReactivare", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractDataReactivare", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataReactivare", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractData", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractData", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractData", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractData", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataITM", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataITM", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractDataITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataITM", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractGUID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractGUID", System.Data.DataRowVersion.Original, true, null));
			// ContractGUID is bound and compared as a VarWChar string, not as a GUID type.
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractGUID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractGUID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataInf", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInf", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_ContractDataInf", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInf", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_TipActID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipActID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_TipActID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipActID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_TipOperatie", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipOperatie", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_TipOperatie", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipOperatie", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_MotivModificareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_MotivModificareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_DataOperarii", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "DataOperarii", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_DataOperarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "DataOperarii", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_AuditDate", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AuditDate", System.Data.DataRowVersion.Original, true, null));
			// AuditDate and CreationDate are the only columns bound with OleDbType.Date, so the
			// check compares them as date values rather than as text.
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_AuditDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AuditDate", System.Data.DataRowVersion.Original, false, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("IsNull_CreationDate", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CreationDate", System.Data.DataRowVersion.Original, true, null));
			this._adapter.DeleteCommand.Parameters.Add(new OleDbParameter("Original_CreationDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CreationDate", System.Data.DataRowVersion.Original, false, null));
			// Insert command, used by adapter.Update for rows in Added state and by the typed
			// Insert method.
			this._adapter.InsertCommand = new OleDbCommand();
			this._adapter.InsertCommand.Connection = this.Connection;
			// 30 columns and 30 ? marks, matching the 30 parameters added below in the same order.
			// ContractID is not in the column list, so this command never sends a key value, and
			// nothing here reads a new key back into the inserted row.
			this._adapter.InsertCommand.CommandText = "INSERT INTO `TblContracte` (`AngajatorID`, `AngajatorIniID`, `AngajatID`, `Angaja" +
				"tIniID`, `CorID`, `TipDurataID`, `TipNormaID`, `ContractTipID`, `ContractNumar`" +
				", `ContractNumarITM`, `ContractDataInceput`, `ContractDataSfirsit`, `TemeiInce" +
				"tareID`, `ContractIncetat`, `ContractDataIncetarii`, `TemeiReactivareID`, `Cont" +
				"ractDataReactivare`, `ContractTemeiIncetare`, `ContractDetalii`, `ContractData`" +
				", `ContractDataITM`, `ContractGUID`, `ContractDataInf`, `TipActID`, `TipOperat" +
				"ie`, `MotivModificareID`, `MotivModificareExplicatie`, `DataOperarii`, `AuditDa" +
				"te`, `CreationDate`) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			this._adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			// Insert values come from the row's Current version, so during adapter.Update the
			// database receives what the row holds now. The typed Insert method instead sets each
			// Value directly before running.
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("AngajatorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("AngajatorIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorIniID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("AngajatID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("AngajatIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatIniID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("CorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CorID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("TipDurataID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipDurataID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("TipNormaID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipNormaID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractTipID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTipID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractNumar", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumar", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractNumarITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumarITM", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractDataInceput", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInceput", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractDataSfirsit", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataSfirsit", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("TemeiIncetareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiIncetareID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractIncetat", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractIncetat", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractDataIncetarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataIncetarii", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("TemeiReactivareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiReactivareID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractDataReactivare", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataReactivare", System.Data.DataRowVersion.Current, false, null));
			// ContractTemeiIncetare, ContractDetalii and MotivModificareExplicatie are bound as
			// LongVarWChar, the long-text type, unlike the VarWChar used for the other strings.
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractTemeiIncetare", OleDbType.LongVarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTemeiIncetare", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractDetalii", OleDbType.LongVarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDetalii", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractData", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractData", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractDataITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataITM", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractGUID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractGUID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("ContractDataInf", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInf", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("TipActID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipActID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("TipOperatie", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipOperatie", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("MotivModificareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("MotivModificareExplicatie", OleDbType.LongVarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareExplicatie", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("DataOperarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "DataOperarii", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("AuditDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AuditDate", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new OleDbParameter("CreationDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CreationDate", System.Data.DataRowVersion.Current, false, null));
			// Update command, used by adapter.Update for rows in Modified state and by the long
			// typed Update method. It writes all 30 non-key columns and then applies the same
			// concurrency WHERE clause as the delete command.
			this._adapter.UpdateCommand = new OleDbCommand();
			this._adapter.UpdateCommand.Connection = this.Connection;
			// The 30 SET marks come first and the WHERE marks after. Parameters 0 to 29 are
			// therefore new values, and 30 to 84 are the original key followed by the 27 flag and
			// value pairs. The three long-text columns are written but not compared, so if another
			// process changed only one of them, this update still matches and overwrites that
			// change.
			this._adapter.UpdateCommand.CommandText = @"UPDATE `TblContracte` SET `AngajatorID` = ?, `AngajatorIniID` = ?, `AngajatID` = ?, `AngajatIniID` = ?, `CorID` = ?, `TipDurataID` = ?, `TipNormaID` = ?, `ContractTipID` = ?, `ContractNumar` = ?, `ContractNumarITM` = ?, `ContractDataInceput` = ?, `ContractDataSfirsit` = ?, `TemeiIncetareID` = ?, `ContractIncetat` = ?, `ContractDataIncetarii` = ?, `TemeiReactivareID` = ?, `ContractDataReactivare` = ?, `ContractTemeiIncetare` = ?, `ContractDetalii` = ?, `ContractData` = ?, `ContractDataITM` = ?, `ContractGUID` = ?, `ContractDataInf` = ?, `TipActID` = ?, `TipOperatie` = ?, `MotivModificareID` = ?, `MotivModificareExplicatie` = ?, `DataOperarii` = ?, `AuditDate` = ?, `CreationDate` = ? WHERE ((`ContractID` = ?) AND ((? = 1 AND `AngajatorID` IS NULL) OR (`AngajatorID` = ?)) AND ((? = 1 AND `AngajatorIniID` IS NULL) OR (`AngajatorIniID` = ?)) AND ((? = 1 AND `AngajatID` IS NULL) OR (`AngajatID` = ?)) AND ((? = 1 AND `AngajatIniID` IS NULL) OR (`AngajatIniID` = ?)) AND ((? = 1 AND `CorID` IS NULL) OR (`CorID` = ?)) AND ((? = 1 AND `TipDurataID` IS NULL) OR (`TipDurataID` = ?)) AND ((? = 1 AND `TipNormaID` IS NULL) OR (`TipNormaID` = ?)) AND ((? = 1 AND `ContractTipID` IS NULL) OR (`ContractTipID` = ?)) AND ((? = 1 AND `ContractNumar` IS NULL) OR (`ContractNumar` = ?)) AND ((? = 1 AND `ContractNumarITM` IS NULL) OR (`ContractNumarITM` = ?)) AND ((? = 1 AND `ContractDataInceput` IS NULL) OR (`ContractDataInceput` = ?)) AND ((? = 1 AND `ContractDataSfirsit` IS NULL) OR (`ContractDataSfirsit` = ?)) AND ((? = 1 AND `TemeiIncetareID` IS NULL) OR (`TemeiIncetareID` = ?)) AND ((? = 1 AND `ContractIncetat` IS NULL) OR (`ContractIncetat` = ?)) AND ((? = 1 AND `ContractDataIncetarii` IS NULL) OR (`ContractDataIncetarii` = ?)) AND ((? = 1 AND `TemeiReactivareID` IS NULL) OR (`TemeiReactivareID` = ?)) AND ((? = 1 AND `ContractDataReactivare` IS NULL) OR (`ContractDataReactivare` = ?)) AND ((? = 1 AND `ContractData` IS NULL) OR (`ContractData` = ?)) AND ((? = 1 AND `ContractDataITM` IS NULL) OR (`ContractDataITM` = ?)) AND ((? = 1 AND `ContractGUID` IS NULL) OR (`ContractGUID` = ?)) AND ((? = 1 AND `ContractDataInf` IS NULL) OR (`ContractDataInf` = ?)) AND ((? = 1 AND `TipActID` IS NULL) OR (`TipActID` = ?)) AND ((? = 1 AND `TipOperatie` IS NULL) OR (`TipOperatie` = ?)) AND ((? = 1 AND `MotivModificareID` IS NULL) OR (`MotivModificareID` = ?)) AND ((? = 1 AND `DataOperarii` IS NULL) OR (`DataOperarii` = ?)) AND ((? = 1 AND `AuditDate` IS NULL) OR (`AuditDate` = ?)) AND ((? = 1 AND `CreationDate` IS NULL) OR (`CreationDate` = ?)))";
			this._adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			// New-value parameters, bound to the Current row version in the same column order as
			// the SET list.
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("AngajatorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("AngajatorIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorIniID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("AngajatID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("AngajatIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatIniID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("CorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CorID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("TipDurataID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipDurataID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("TipNormaID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipNormaID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractTipID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTipID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractNumar", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumar", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractNumarITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumarITM", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractDataInceput", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInceput", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractDataSfirsit", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataSfirsit", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("TemeiIncetareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiIncetareID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractIncetat", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractIncetat", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractDataIncetarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataIncetarii", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("TemeiReactivareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiReactivareID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractDataReactivare", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataReactivare", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractTemeiIncetare", OleDbType.LongVarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTemeiIncetare", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractDetalii", OleDbType.LongVarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDetalii", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractData", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractData", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractDataITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataITM", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractGUID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractGUID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("ContractDataInf", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInf", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("TipActID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipActID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("TipOperatie", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipOperatie", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("MotivModificareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareID", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("MotivModificareExplicatie", OleDbType.LongVarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareExplicatie", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("DataOperarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "DataOperarii", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("AuditDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AuditDate", System.Data.DataRowVersion.Current, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("CreationDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CreationDate", System.Data.DataRowVersion.Current, false, null));
			// From here on, parameters bind to the Original row version. Index 30 is the original
			// key, matching the first ? after WHERE.
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractID", System.Data.DataRowVersion.Original, false, null));
			// The flag and value pairing is identical to the delete command's, so any change to
			// the WHERE text must be mirrored in both commands and in the parameter indices used
			// by the typed methods.
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_AngajatorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatorIniID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorIniID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_AngajatorIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorIniID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_AngajatID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_AngajatIniID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatIniID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_AngajatIniID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatIniID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_CorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CorID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_CorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CorID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_TipDurataID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipDurataID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_TipDurataID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipDurataID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_TipNormaID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipNormaID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_TipNormaID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipNormaID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractTipID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTipID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractTipID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractTipID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractNumar", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumar", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractNumar", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumar", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractNumarITM", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumarITM", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractNumarITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractNumarITM", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataInceput", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInceput", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractDataInceput", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInceput", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataSfirsit", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataSfirsit", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractDataSfirsit", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataSfirsit", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_TemeiIncetareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiIncetareID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_TemeiIncetareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiIncetareID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractIncetat", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractIncetat", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractIncetat", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractIncetat", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataIncetarii", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataIncetarii", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractDataIncetarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataIncetarii", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_TemeiReactivareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiReactivareID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_TemeiReactivareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TemeiReactivareID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataReactivare", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataReactivare", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractDataReactivare", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataReactivare", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractData", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractData", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractData", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractData", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataITM", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataITM", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractDataITM", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataITM", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractGUID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractGUID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractGUID", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractGUID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_ContractDataInf", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInf", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_ContractDataInf", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractDataInf", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_TipActID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipActID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_TipActID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipActID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_TipOperatie", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipOperatie", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_TipOperatie", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "TipOperatie", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_MotivModificareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareID", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_MotivModificareID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "MotivModificareID", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_DataOperarii", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "DataOperarii", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_DataOperarii", OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "DataOperarii", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_AuditDate", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AuditDate", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_AuditDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AuditDate", System.Data.DataRowVersion.Original, false, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("IsNull_CreationDate", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CreationDate", System.Data.DataRowVersion.Original, true, null));
			this._adapter.UpdateCommand.Parameters.Add(new OleDbParameter("Original_CreationDate", OleDbType.Date, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "CreationDate", System.Data.DataRowVersion.Original, false, null));
		}

		/// <summary>
		/// Creates the shared connection without opening it. Nothing here opens the connection;
		/// that happens only when a fill, an adapter update or a typed command runs.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection()
        {
            this._connection = new System.Data.OleDb.OleDbConnection();
            // The connection string is read from application settings only when the connection is
            // created. Later changes go through the ConnectionString or Connection properties.
            this._connection.ConnectionString = global::Draverix.Revisal.Migration.Properties.Settings.Default.ReviSal206ConnectionString;
        }

        /// <summary>
        /// Builds the four select commands on the shared connection. Entries 1 to 3 each hold
        /// exactly one positional parameter, which the GetBy methods set through Parameters[0]
        /// before filling.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection()
        {
            // The array size is fixed at four. A new query needs a larger array, its own index and
            // a matching method.
            this._commandCollection = new global::System.Data.OleDb.OleDbCommand[4];
			this._commandCollection[0] = new global::System.Data.OleDb.OleDbCommand();
			this._commandCollection[0].Connection = this.Connection;
			// Entry 0 selects all 31 columns of every row with no filter; Fill and GetData use it.
			this._commandCollection[0].CommandText = "SELECT ContractID, AngajatorID, AngajatorIniID, AngajatID, AngajatIniID, CorID, Ti" +
				"pDurataID, TipNormaID, ContractTipID, ContractNumar, ContractNumarITM, Contract" +
				"DataInceput, ContractDataSfirsit, TemeiIncetareID, ContractIncetat, ContractDat" +
				"aIncetarii, TemeiReactivareID, ContractDataReactivare, ContractTemeiIncetare, Co" +
				"ntractDetalii, ContractData, ContractDataITM, ContractGUID, ContractDataInf, Ti" +
				"pActID, TipOperatie, MotivModificareID, MotivModificareExplicatie, DataOperarii" +
				", AuditDate, CreationDate FROM TblContracte";
			// CommandType.Text sends the string as SQL with positional ? markers, not as the name
			// of a stored procedure.
			this._commandCollection[0].CommandType = System.Data.CommandType.Text;
			this._commandCollection[1] = new global::System.Data.OleDb.OleDbCommand();
			this._commandCollection[1].Connection = this.Connection;
			// Entry 1 returns the contracts whose AngajatID equals the single parameter. With a
			// NULL parameter the comparison is never true, so the result is empty.
			this._commandCollection[1].CommandText = @"SELECT ContractID, AngajatorID, AngajatorIniID, AngajatID, AngajatIniID, CorID, TipDurataID, TipNormaID, ContractTipID, ContractNumar, ContractNumarITM, ContractDataInceput, 
                  ContractDataSfirsit, TemeiIncetareID, ContractIncetat, ContractDataIncetarii, TemeiReactivareID, ContractDataReactivare, ContractTemeiIncetare, ContractDetalii, 
                  ContractData, ContractDataITM, ContractGUID, ContractDataInf, TipActID, TipOperatie, MotivModificareID, MotivModificareExplicatie, DataOperarii, AuditDate, 
                  CreationDate
FROM     TblContracte
WHERE  (AngajatID = ?)";
			this._commandCollection[1].CommandType = System.Data.CommandType.Text;
			// The Current version and SourceColumn matter only when the adapter binds from a row;
			// GetByAngajatID sets Value directly.
			this._commandCollection[1].Parameters.Add(new OleDbParameter("AngajatID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatID", System.Data.DataRowVersion.Current, false, null));
			this._commandCollection[2] = new global::System.Data.OleDb.OleDbCommand();
			this._commandCollection[2].Connection = this.Connection;
			// Entry 2 has the same shape as entry 1 but filters on AngajatorID; GetByAngajatorID
			// uses it.
			this._commandCollection[2].CommandText = @"SELECT ContractID, AngajatorID, AngajatorIniID, AngajatID, AngajatIniID, CorID, TipDurataID, TipNormaID, ContractTipID, ContractNumar, ContractNumarITM, ContractDataInceput, 
                  ContractDataSfirsit, TemeiIncetareID, ContractIncetat, ContractDataIncetarii, TemeiReactivareID, ContractDataReactivare, ContractTemeiIncetare, ContractDetalii, 
                  ContractData, ContractDataITM, ContractGUID, ContractDataInf, TipActID, TipOperatie, MotivModificareID, MotivModificareExplicatie, DataOperarii, AuditDate, 
                  CreationDate
FROM     TblContracte
WHERE  (AngajatorID = ?)";
			this._commandCollection[2].CommandType = System.Data.CommandType.Text;
			this._commandCollection[2].Parameters.Add(new OleDbParameter("AngajatorID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "AngajatorID", System.Data.DataRowVersion.Current, false, null));
			this._commandCollection[3] = new global::System.Data.OleDb.OleDbCommand();
			this._commandCollection[3].Connection = this.Connection;
			// Entry 3 returns the row or rows whose ContractID equals the parameter; GetByID and
			// therefore Get rely on it.
			this._commandCollection[3].CommandText = @"SELECT     ContractID, AngajatorID, AngajatorIniID, AngajatID, AngajatIniID, CorID, TipDurataID, TipNormaID, ContractTipID, ContractNumar, ContractNumarITM, 
                      ContractDataInceput, ContractDataSfirsit, TemeiIncetareID, ContractIncetat, ContractDataIncetarii, TemeiReactivareID, ContractDataReactivare, ContractTemeiIncetare, 
                      ContractDetalii, ContractData, ContractDataITM, ContractGUID, ContractDataInf, TipActID, TipOperatie, MotivModificareID, MotivModificareExplicatie, DataOperarii, 
                      AuditDate, CreationDate
FROM         TblContracte
WHERE     (ContractID = ?)";
			this._commandCollection[3].CommandType = System.Data.CommandType.Text;
			this._commandCollection[3].Parameters.Add(new OleDbParameter("ContractID", OleDbType.Integer, 0, System.Data.ParameterDirection.Input, 0, ((byte)(0)), "ContractID", System.Data.DataRowVersion.Current, false, null));
		}

		/// <summary>
		/// Loads every row of TblContracte into a table supplied by the caller. The adapter opens
		/// the connection if it is closed and closes it again afterwards, so Fill needs no prior
		/// Open.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(Revisal206.TblContracteDataTable dataTable)
        {
			// Entry 0 becomes the adapter's SelectCommand and stays there after the call.
			this.Adapter.SelectCommand = this.CommandCollection[0];
			// With ClearBeforeFill true, rows from earlier fills are dropped first, including any
			// unsaved changes in that table.
			if ((this.ClearBeforeFill == true)) {
				dataTable.Clear();
			}
			// The returned count is what the adapter reports for rows added to or refreshed in the
			// table, so 0 means the table has no rows.
			int returnValue = this.Adapter.Fill(dataTable);
			return returnValue;
		}
		
		/// <summary>
		/// Returns a new table holding every row. Unlike Fill it has nothing to clear, because the
		/// table is fresh, and it discards the row count.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual Revisal206.TblContracteDataTable GetData()
        {
			this.Adapter.SelectCommand = this.CommandCollection[0];
			Revisal206.TblContracteDataTable dataTable = new Revisal206.TblContracteDataTable();
			// The count returned by Fill is dropped; callers read the table's row count instead.
			this.Adapter.Fill(dataTable);
			return dataTable;
		}
		
		/// <summary>
		/// Returns a new table with the contracts for one AngajatID. A null argument is sent as
		/// DBNull, and because AngajatID = NULL is never true in SQL, that call returns an empty
		/// table rather than the contracts that have no AngajatID.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual Revisal206.TblContracteDataTable GetByAngajatID(global::System.Nullable<int> AngajatID)
        {
			this.Adapter.SelectCommand = this.CommandCollection[1];
			// HasValue chooses between the integer and DBNull. Both branches assign Value, so no
			// value left on this shared command by an earlier call survives into this one.
			if ((AngajatID.HasValue == true)) {
				this.Adapter.SelectCommand.Parameters[0].Value = ((int)(AngajatID.Value));
			}
			else {
				this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
			}
			// A new table is created on each call, so results from different calls never mix and
			// ClearBeforeFill plays no part.
			Revisal206.TblContracteDataTable dataTable = new Revisal206.TblContracteDataTable();
			this.Adapter.Fill(dataTable);
			return dataTable;
		}
		
		/// <summary>
		/// Same pattern as GetByAngajatID, applied to select entry 2 and the AngajatorID value; a
		/// null argument yields an empty table.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual Revisal206.TblContracteDataTable GetByAngajatorID(global::System.Nullable<int> AngajatorID)
        {
			// Selecting entry 2 first makes the next lines bind the AngajatorID parameter of that
			// entry, not a parameter of whichever query ran last.
			this.Adapter.SelectCommand = this.CommandCollection[2];
			if ((AngajatorID.HasValue == true)) {
				this.Adapter.SelectCommand.Parameters[0].Value = ((int)(AngajatorID.Value));
			}
			else {
				this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
			}
			Revisal206.TblContracteDataTable dataTable = new Revisal206.TblContracteDataTable();
			this.Adapter.Fill(dataTable);
			return dataTable;
		}
		
		/// <summary>
		/// Returns a new table with the rows whose ContractID equals the argument. The key is a
		/// plain int, so there is no null case, and an unknown key gives an empty table.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual Revisal206.TblContracteDataTable GetByID(int ContractID)
        {
			// SelectCommand must be switched to entry 3 before binding, because Parameters[0] on
			// the next line is read from the adapter's current select command.
			this.Adapter.SelectCommand = this.CommandCollection[3];
			this.Adapter.SelectCommand.Parameters[0].Value = ((int)(ContractID));
			Revisal206.TblContracteDataTable dataTable = new Revisal206.TblContracteDataTable();
			this.Adapter.Fill(dataTable);
			return dataTable;
		}
		
		/// <summary>
		/// Sends every pending change in the table to the database. The adapter runs InsertCommand
		/// for Added rows, UpdateCommand for Modified rows and DeleteCommand for Deleted rows,
		/// binding each parameter from the row by SourceColumn and version. It returns the number
		/// of rows processed successfully. When an update or delete affects no row because the
		/// concurrency check failed, the adapter raises DBConcurrencyException unless
		/// ContinueUpdateOnError is set.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(Revisal206.TblContracteDataTable dataTable)
        {
			// After each successful command the adapter accepts the row's changes, so the Original
			// values become the row's Current values for the next check.
			return this.Adapter.Update(dataTable);
		}
		
		/// <summary>
		/// Same as the table overload, but takes the whole data set and updates only the table
		/// named TblContracte within it.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(Revisal206 dataSet)
        {
			// The string must match the table's name in the data set, since the adapter looks the
			// table up by that name.
			return this.Adapter.Update(dataSet, "TblContracte");
		}
		
		/// <summary>
		/// Wraps one row in a one-element array and passes it to the adapter. A row in Unchanged
		/// state produces no command and counts as zero.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(System.Data.DataRow dataRow)
        {
			return this.Adapter.Update(new System.Data.DataRow[] {
						dataRow});
		}
		
		/// <summary>
		/// Updates only the given rows, each handled according to its RowState exactly as in the
		/// table overload. An empty array does nothing and returns 0.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(System.Data.DataRow[] dataRows)
        {
			// Rows are processed in array order, each with its own command. If the connection is
			// closed, the adapter opens and closes it around the batch.
			return this.Adapter.Update(dataRows);
		}
		
		/// <summary>
		/// Deletes by explicit original values, without a DataRow. Each argument fills a parameter
		/// slot of DeleteCommand by index, so the order of the argument list, the parameter list
		/// built in InitAdapter and the ? marks in the SQL must all stay aligned. Returns the
		/// number of rows the command affected: 1 when the row still matches all its originals, 0
		/// when it was changed or removed elsewhere. Unlike adapter.Update, this method raises no
		/// exception on 0.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Delete(int Original_ContractID, global::System.Nullable<int> Original_AngajatorID, string Original_AngajatorIniID, global::System.Nullable<int> Original_AngajatID, string Original_AngajatIniID, global::System.Nullable<int> Original_CorID, global::System.Nullable<int> Original_TipDurataID, global::System.Nullable<int> Original_TipNormaID, global::System.Nullable<int> Original_ContractTipID, string Original_ContractNumar, string Original_ContractNumarITM, string Original_ContractDataInceput, string Original_ContractDataSfirsit, global::System.Nullable<int> Original_TemeiIncetareID, global::System.Nullable<int> Original_ContractIncetat, string Original_ContractDataIncetarii, global::System.Nullable<int> Original_TemeiReactivareID, string Original_ContractDataReactivare, string Original_ContractData, string Original_ContractDataITM, string Original_ContractGUID, string Original_ContractDataInf, global::System.Nullable<int> Original_TipActID, string Original_TipOperatie, global::System.Nullable<int> Original_MotivModificareID, string Original_DataOperarii, global::System.Nullable<System.DateTime> Original_AuditDate, global::System.Nullable<System.DateTime> Original_CreationDate)
        {
			// The key has no null flag: it is a non-null int, and the WHERE clause compares it
			// directly.
			this.Adapter.DeleteCommand.Parameters[0].Value = ((int)(Original_ContractID));
			// For nullable ints, a value sets flag 0 plus the value, and null sets flag 1 plus
			// DBNull. Example: Original_AngajatorID = 7 gives parameters 1 and 2 the values 0 and
			// 7, so the clause for that column requires AngajatorID = 7.
			if ((Original_AngajatorID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[2].Value = ((int)(Original_AngajatorID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[2].Value = global::System.DBNull.Value;
			}
			// For strings the test is written as a null check, but it produces the same pairing:
			// null gives flag 1 and DBNull, and any other string gives flag 0 and that string,
			// which must then equal the stored text.
			if ((Original_AngajatorIniID == null)) {
				this.Adapter.DeleteCommand.Parameters[3].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[4].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[3].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[4].Value = ((string)(Original_AngajatorIniID));
			}
			// AngajatID uses slots 5 and 6 and AngajatIniID uses 7 and 8. Each column's slot pair
			// sits two positions after the previous column's, starting right after the key at 0.
			if ((Original_AngajatID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[5].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[6].Value = ((int)(Original_AngajatID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[5].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[6].Value = global::System.DBNull.Value;
			}
			if ((Original_AngajatIniID == null)) {
				this.Adapter.DeleteCommand.Parameters[7].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[8].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[7].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[8].Value = ((string)(Original_AngajatIniID));
			}
			if ((Original_CorID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[9].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[10].Value = ((int)(Original_CorID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[9].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[10].Value = global::System.DBNull.Value;
			}
			if ((Original_TipDurataID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[11].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[12].Value = ((int)(Original_TipDurataID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[11].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[12].Value = global::System.DBNull.Value;
			}
			if ((Original_TipNormaID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[13].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[14].Value = ((int)(Original_TipNormaID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[13].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[14].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractTipID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[16].Value = ((int)(Original_ContractTipID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[16].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractNumar == null)) {
				this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[18].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[18].Value = ((string)(Original_ContractNumar));
			}
			if ((Original_ContractNumarITM == null)) {
				this.Adapter.DeleteCommand.Parameters[19].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[20].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[19].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[20].Value = ((string)(Original_ContractNumarITM));
			}
			if ((Original_ContractDataInceput == null)) {
				this.Adapter.DeleteCommand.Parameters[21].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[22].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[21].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[22].Value = ((string)(Original_ContractDataInceput));
			}
			if ((Original_ContractDataSfirsit == null)) {
				this.Adapter.DeleteCommand.Parameters[23].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[24].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[23].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[24].Value = ((string)(Original_ContractDataSfirsit));
			}
			if ((Original_TemeiIncetareID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[25].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[26].Value = ((int)(Original_TemeiIncetareID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[25].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[26].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractIncetat.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[27].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[28].Value = ((int)(Original_ContractIncetat.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[27].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[28].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractDataIncetarii == null)) {
				this.Adapter.DeleteCommand.Parameters[29].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[30].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[29].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[30].Value = ((string)(Original_ContractDataIncetarii));
			}
			if ((Original_TemeiReactivareID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[31].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[32].Value = ((int)(Original_TemeiReactivareID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[31].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[32].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractDataReactivare == null)) {
				this.Adapter.DeleteCommand.Parameters[33].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[34].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[33].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[34].Value = ((string)(Original_ContractDataReactivare));
			}
			if ((Original_ContractData == null)) {
				this.Adapter.DeleteCommand.Parameters[35].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[36].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[35].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[36].Value = ((string)(Original_ContractData));
			}
			if ((Original_ContractDataITM == null)) {
				this.Adapter.DeleteCommand.Parameters[37].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[38].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[37].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[38].Value = ((string)(Original_ContractDataITM));
			}
			if ((Original_ContractGUID == null)) {
				this.Adapter.DeleteCommand.Parameters[39].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[40].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[39].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[40].Value = ((string)(Original_ContractGUID));
			}
			if ((Original_ContractDataInf == null)) {
				this.Adapter.DeleteCommand.Parameters[41].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[42].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[41].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[42].Value = ((string)(Original_ContractDataInf));
			}
			if ((Original_TipActID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[43].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[44].Value = ((int)(Original_TipActID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[43].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[44].Value = global::System.DBNull.Value;
			}
			if ((Original_TipOperatie == null)) {
				this.Adapter.DeleteCommand.Parameters[45].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[46].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[45].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[46].Value = ((string)(Original_TipOperatie));
			}
			if ((Original_MotivModificareID.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[47].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[48].Value = ((int)(Original_MotivModificareID.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[47].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[48].Value = global::System.DBNull.Value;
			}
			if ((Original_DataOperarii == null)) {
				this.Adapter.DeleteCommand.Parameters[49].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[50].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.DeleteCommand.Parameters[49].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[50].Value = ((string)(Original_DataOperarii));
			}
			// DateTime arguments are handled like the nullable ints. The value goes into a Date
			// parameter and must equal the stored value for the row to be found.
			if ((Original_AuditDate.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[51].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[52].Value = ((System.DateTime)(Original_AuditDate.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[51].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[52].Value = global::System.DBNull.Value;
			}
			// CreationDate takes the last pair, slots 53 and 54. All 55 parameters are therefore
			// assigned on every call before the command runs.
			if ((Original_CreationDate.HasValue == true)) {
				this.Adapter.DeleteCommand.Parameters[53].Value = ((object)(0));
				this.Adapter.DeleteCommand.Parameters[54].Value = ((System.DateTime)(Original_CreationDate.Value));
			}
			else {
				this.Adapter.DeleteCommand.Parameters[53].Value = ((object)(1));
				this.Adapter.DeleteCommand.Parameters[54].Value = global::System.DBNull.Value;
			}
			// The state is captured before opening so the finally block can tell whether this
			// method opened the connection.
			global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
			// ConnectionState is a flags type, so the test masks the Open bit instead of comparing
			// for equality.
			if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
						!= global::System.Data.ConnectionState.Open)) {
				// This opens the shared connection, so every other command on it also sees it open
				// until this method closes it.
				this.Adapter.DeleteCommand.Connection.Open();
			}
			try {
				// ExecuteNonQuery returns the count of deleted rows. A database error propagates
				// to the caller after the finally block has run.
				int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
				return returnValue;
			}
			finally {
				// Only a connection that was Closed before the call is closed again. One the
				// caller opened, for instance to run several commands under the Transaction, stays
				// open.
				if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
					this.Adapter.DeleteCommand.Connection.Close();
				}
			}
		}
		
		/// <summary>
		/// Inserts one row from explicit values, without a DataRow, binding each argument by index
		/// into InsertCommand and returning the number of rows inserted. Null strings and nullable
		/// values without a value become DBNull, so the column is stored as NULL.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(global::System.Nullable<int> AngajatorID, string AngajatorIniID, global::System.Nullable<int> AngajatID, string AngajatIniID, global::System.Nullable<int> CorID, global::System.Nullable<int> TipDurataID, global::System.Nullable<int> TipNormaID, global::System.Nullable<int> ContractTipID, string ContractNumar, string ContractNumarITM, string ContractDataInceput, string ContractDataSfirsit, global::System.Nullable<int> TemeiIncetareID, global::System.Nullable<int> ContractIncetat, string ContractDataIncetarii, global::System.Nullable<int> TemeiReactivareID, string ContractDataReactivare, string ContractTemeiIncetare, string ContractDetalii, string ContractData, string ContractDataITM, string ContractGUID, string ContractDataInf, global::System.Nullable<int> TipActID, string TipOperatie, global::System.Nullable<int> MotivModificareID, string MotivModificareExplicatie, string DataOperarii, global::System.Nullable<System.DateTime> AuditDate, global::System.Nullable<System.DateTime> CreationDate)
        {
			// Parameter indices 0 to 29 follow the INSERT column list. A column added to the SQL
			// needs a new argument and a new index here, in the same position.
			if ((AngajatorID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[0].Value = ((int)(AngajatorID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
			}
			if ((AngajatorIniID == null)) {
				this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[1].Value = ((string)(AngajatorIniID));
			}
			if ((AngajatID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[2].Value = ((int)(AngajatID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
			}
			if ((AngajatIniID == null)) {
				this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[3].Value = ((string)(AngajatIniID));
			}
			if ((CorID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[4].Value = ((int)(CorID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
			}
			if ((TipDurataID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[5].Value = ((int)(TipDurataID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
			}
			if ((TipNormaID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[6].Value = ((int)(TipNormaID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
			}
			if ((ContractTipID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[7].Value = ((int)(ContractTipID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
			}
			if ((ContractNumar == null)) {
				this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[8].Value = ((string)(ContractNumar));
			}
			if ((ContractNumarITM == null)) {
				this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[9].Value = ((string)(ContractNumarITM));
			}
			if ((ContractDataInceput == null)) {
				this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[10].Value = ((string)(ContractDataInceput));
			}
			if ((ContractDataSfirsit == null)) {
				this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[11].Value = ((string)(ContractDataSfirsit));
			}
			if ((TemeiIncetareID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[12].Value = ((int)(TemeiIncetareID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
			}
			if ((ContractIncetat.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[13].Value = ((int)(ContractIncetat.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
			}
			if ((ContractDataIncetarii == null)) {
				this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[14].Value = ((string)(ContractDataIncetarii));
			}
			if ((TemeiReactivareID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[15].Value = ((int)(TemeiReactivareID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
			}
			if ((ContractDataReactivare == null)) {
				this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[16].Value = ((string)(ContractDataReactivare));
			}
			// Long-text columns get the same null handling as the short ones; only the parameter
			// type declared in InitAdapter differs.
			if ((ContractTemeiIncetare == null)) {
				this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[17].Value = ((string)(ContractTemeiIncetare));
			}
			if ((ContractDetalii == null)) {
				this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[18].Value = ((string)(ContractDetalii));
			}
			if ((ContractData == null)) {
				this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[19].Value = ((string)(ContractData));
			}
			if ((ContractDataITM == null)) {
				this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[20].Value = ((string)(ContractDataITM));
			}
			if ((ContractGUID == null)) {
				this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[21].Value = ((string)(ContractGUID));
			}
			if ((ContractDataInf == null)) {
				this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[22].Value = ((string)(ContractDataInf));
			}
			if ((TipActID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[23].Value = ((int)(TipActID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
			}
			if ((TipOperatie == null)) {
				this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[24].Value = ((string)(TipOperatie));
			}
			if ((MotivModificareID.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[25].Value = ((int)(MotivModificareID.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
			}
			if ((MotivModificareExplicatie == null)) {
				this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[26].Value = ((string)(MotivModificareExplicatie));
			}
			if ((DataOperarii == null)) {
				this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[27].Value = ((string)(DataOperarii));
			}
			// Dates are passed as DateTime values into Date parameters; only AuditDate and
			// CreationDate take this path.
			if ((AuditDate.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[28].Value = ((System.DateTime)(AuditDate.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
			}
			// CreationDate is parameter 29, the last of the 30. Every slot is assigned on each
			// call, so no value from an earlier insert carries over.
			if ((CreationDate.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[29].Value = ((System.DateTime)(CreationDate.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
			}
			// Same open-if-needed, close-only-if-opened-here pattern as Delete.
			global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
			if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
						!= global::System.Data.ConnectionState.Open)) {
				this.Adapter.InsertCommand.Connection.Open();
			}
			try {
				// Returns the affected count, 1 on success. No new ContractID is returned.
				int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
				return returnValue;
			}
			finally {
				if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
					this.Adapter.InsertCommand.Connection.Close();
				}
			}
		}
		
		/// <summary>
		/// Updates one row from explicit new and original values, without a DataRow. Arguments up
		/// to CreationDate fill SET parameters 0 to 29, Original_ContractID fills 30, and the
		/// remaining originals fill the flag and value pairs 31 to 84. Returns the number of rows
		/// rewritten, which is 0 when no row still matched all compared originals.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Nullable<int> AngajatorID, string AngajatorIniID, global::System.Nullable<int> AngajatID, string AngajatIniID, global::System.Nullable<int> CorID, global::System.Nullable<int> TipDurataID, global::System.Nullable<int> TipNormaID, global::System.Nullable<int> ContractTipID, string ContractNumar, string ContractNumarITM, string ContractDataInceput, string ContractDataSfirsit, global::System.Nullable<int> TemeiIncetareID, global::System.Nullable<int> ContractIncetat, string ContractDataIncetarii, global::System.Nullable<int> TemeiReactivareID, string ContractDataReactivare, string ContractTemeiIncetare, string ContractDetalii, string ContractData, string ContractDataITM, string ContractGUID, string ContractDataInf, global::System.Nullable<int> TipActID, string TipOperatie, global::System.Nullable<int> MotivModificareID, string MotivModificareExplicatie, string DataOperarii, global::System.Nullable<System.DateTime> AuditDate, global::System.Nullable<System.DateTime> CreationDate, int Original_ContractID, global::System.Nullable<int> Original_AngajatorID, string Original_AngajatorIniID, global::System.Nullable<int> Original_AngajatID, string Original_AngajatIniID, global::System.Nullable<int> Original_CorID, global::System.Nullable<int> Original_TipDurataID, global::System.Nullable<int> Original_TipNormaID, global::System.Nullable<int> Original_ContractTipID, string Original_ContractNumar, string Original_ContractNumarITM, string Original_ContractDataInceput, string Original_ContractDataSfirsit, global::System.Nullable<int> Original_TemeiIncetareID, global::System.Nullable<int> Original_ContractIncetat, string Original_ContractDataIncetarii, global::System.Nullable<int> Original_TemeiReactivareID, string Original_ContractDataReactivare, string Original_ContractData, string Original_ContractDataITM, string Original_ContractGUID, string Original_ContractDataInf, global::System.Nullable<int> Original_TipActID, string Original_TipOperatie, global::System.Nullable<int> Original_MotivModificareID, string Original_DataOperarii, global::System.Nullable<System.DateTime> Original_AuditDate, global::System.Nullable<System.DateTime> Original_CreationDate)
        {
			// New values: null becomes DBNull, so passing null writes NULL to that column. This
			// method has no way to leave a column untouched.
			if ((AngajatorID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(AngajatorID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[0].Value = global::System.DBNull.Value;
			}
			if ((AngajatorIniID == null)) {
				this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(AngajatorIniID));
			}
			if ((AngajatID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[2].Value = ((int)(AngajatID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
			}
			if ((AngajatIniID == null)) {
				this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(AngajatIniID));
			}
			if ((CorID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[4].Value = ((int)(CorID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
			}
			if ((TipDurataID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[5].Value = ((int)(TipDurataID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
			}
			if ((TipNormaID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[6].Value = ((int)(TipNormaID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
			}
			if ((ContractTipID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[7].Value = ((int)(ContractTipID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
			}
			if ((ContractNumar == null)) {
				this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[8].Value = ((string)(ContractNumar));
			}
			if ((ContractNumarITM == null)) {
				this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[9].Value = ((string)(ContractNumarITM));
			}
			if ((ContractDataInceput == null)) {
				this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[10].Value = ((string)(ContractDataInceput));
			}
			if ((ContractDataSfirsit == null)) {
				this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(ContractDataSfirsit));
			}
			if ((TemeiIncetareID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[12].Value = ((int)(TemeiIncetareID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
			}
			if ((ContractIncetat.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[13].Value = ((int)(ContractIncetat.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
			}
			if ((ContractDataIncetarii == null)) {
				this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[14].Value = ((string)(ContractDataIncetarii));
			}
			if ((TemeiReactivareID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[15].Value = ((int)(TemeiReactivareID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
			}
			if ((ContractDataReactivare == null)) {
				this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[16].Value = ((string)(ContractDataReactivare));
			}
			if ((ContractTemeiIncetare == null)) {
				this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(ContractTemeiIncetare));
			}
			if ((ContractDetalii == null)) {
				this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[18].Value = ((string)(ContractDetalii));
			}
			if ((ContractData == null)) {
				this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[19].Value = ((string)(ContractData));
			}
			if ((ContractDataITM == null)) {
				this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[20].Value = ((string)(ContractDataITM));
			}
			if ((ContractGUID == null)) {
				this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[21].Value = ((string)(ContractGUID));
			}
			if ((ContractDataInf == null)) {
				this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[22].Value = ((string)(ContractDataInf));
			}
			if ((TipActID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[23].Value = ((int)(TipActID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
			}
			if ((TipOperatie == null)) {
				this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[24].Value = ((string)(TipOperatie));
			}
			if ((MotivModificareID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[25].Value = ((int)(MotivModificareID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
			}
			if ((MotivModificareExplicatie == null)) {
				this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(MotivModificareExplicatie));
			}
			if ((DataOperarii == null)) {
				this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(DataOperarii));
			}
			if ((AuditDate.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[28].Value = ((System.DateTime)(AuditDate.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
			}
			if ((CreationDate.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[29].Value = ((System.DateTime)(CreationDate.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
			}
			// Index 30 is the original key, the first ? after WHERE. It takes no flag because the
			// key is compared directly.
			this.Adapter.UpdateCommand.Parameters[30].Value = ((int)(Original_ContractID));
			// From here on, each original uses two slots, the flag at the odd index and the value
			// at the next even one. AngajatorID uses 31 and 32, AngajatIniID uses 37 and 38, and
			// so on up to CreationDate at 83 and 84.
			if ((Original_AngajatorID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[31].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[32].Value = ((int)(Original_AngajatorID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[31].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
			}
			if ((Original_AngajatorIniID == null)) {
				this.Adapter.UpdateCommand.Parameters[33].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[33].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[34].Value = ((string)(Original_AngajatorIniID));
			}
			if ((Original_AngajatID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[35].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[36].Value = ((int)(Original_AngajatID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[35].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
			}
			if ((Original_AngajatIniID == null)) {
				this.Adapter.UpdateCommand.Parameters[37].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[37].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(Original_AngajatIniID));
			}
			if ((Original_CorID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[39].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[40].Value = ((int)(Original_CorID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[39].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
			}
			if ((Original_TipDurataID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[41].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[42].Value = ((int)(Original_TipDurataID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[41].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
			}
			if ((Original_TipNormaID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[43].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[44].Value = ((int)(Original_TipNormaID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[43].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractTipID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[45].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[46].Value = ((int)(Original_ContractTipID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[45].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
			}
			// Original_ContractNumar uses slots 47 and 48. The method takes no originals for the
			// three long-text columns, matching their absence from the WHERE clause.
			if ((Original_ContractNumar == null)) {
				this.Adapter.UpdateCommand.Parameters[47].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[47].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[48].Value = ((string)(Original_ContractNumar));
			}
			if ((Original_ContractNumarITM == null)) {
				this.Adapter.UpdateCommand.Parameters[49].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[49].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[50].Value = ((string)(Original_ContractNumarITM));
			}
			if ((Original_ContractDataInceput == null)) {
				this.Adapter.UpdateCommand.Parameters[51].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[51].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[52].Value = ((string)(Original_ContractDataInceput));
			}
			if ((Original_ContractDataSfirsit == null)) {
				this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[54].Value = ((string)(Original_ContractDataSfirsit));
			}
			if ((Original_TemeiIncetareID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[56].Value = ((int)(Original_TemeiIncetareID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractIncetat.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[58].Value = ((int)(Original_ContractIncetat.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractDataIncetarii == null)) {
				this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[60].Value = ((string)(Original_ContractDataIncetarii));
			}
			if ((Original_TemeiReactivareID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[62].Value = ((int)(Original_TemeiReactivareID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
			}
			if ((Original_ContractDataReactivare == null)) {
				this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[64].Value = ((string)(Original_ContractDataReactivare));
			}
			if ((Original_ContractData == null)) {
				this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[66].Value = ((string)(Original_ContractData));
			}
			if ((Original_ContractDataITM == null)) {
				this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[68].Value = ((string)(Original_ContractDataITM));
			}
			if ((Original_ContractGUID == null)) {
				this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[70].Value = ((string)(Original_ContractGUID));
			}
			if ((Original_ContractDataInf == null)) {
				this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[72].Value = ((string)(Original_ContractDataInf));
			}
			if ((Original_TipActID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[74].Value = ((int)(Original_TipActID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
			}
			if ((Original_TipOperatie == null)) {
				this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[76].Value = ((string)(Original_TipOperatie));
			}
			if ((Original_MotivModificareID.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[78].Value = ((int)(Original_MotivModificareID.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
			}
			if ((Original_DataOperarii == null)) {
				this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[80].Value = ((string)(Original_DataOperarii));
			}
			// Original dates pair flag 81 with value 82 and flag 83 with value 84, the last four
			// parameters of the command.
			if ((Original_AuditDate.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[82].Value = ((System.DateTime)(Original_AuditDate.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
			}
			if ((Original_CreationDate.HasValue == true)) {
				this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(0));
				this.Adapter.UpdateCommand.Parameters[84].Value = ((System.DateTime)(Original_CreationDate.Value));
			}
			else {
				this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(1));
				this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
			}
			// Captures the connection state so the finally block closes only a connection this
			// call opened.
			global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
			if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
						!= global::System.Data.ConnectionState.Open)) {
				this.Adapter.UpdateCommand.Connection.Open();
			}
			try {
				// A result of 0 means the original values no longer matched. Unlike
				// adapter.Update, this method returns that result without throwing.
				int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
				return returnValue;
			}
			finally {
				if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
					this.Adapter.UpdateCommand.Connection.Close();
				}
			}
		}

		/// <summary>
		/// Reads or changes the connection string of the shared connection, creating the connection
		/// from settings on first access. Every command holds this one connection object, so a new
		/// string applies to all of them. OleDbConnection allows the string to change only while
		/// the connection is closed.
		/// </summary>
		public string ConnectionString {
			get { return Connection.ConnectionString; }
			// If no connection exists yet, setting the string first creates one from the setting,
			// then replaces its string.
			set { Connection.ConnectionString = value; }
		}

	    /// <summary>
	    /// Looks up one contract by key through GetByID and returns its first row, or null when no
	    /// row has that ContractID. The returned row belongs to a new table, not to any table the
	    /// caller already holds.
	    /// </summary>
	    public Revisal206.TblContracteRow Get(int id)
	    {
	        var objects =GetByID(id);
	        // Count is checked because indexing an empty table would throw. If several rows share
	        // the key, only the first is returned.
	        return objects.Count != 0 ? objects[0] : null;
	    }
    }
}
#pragma warning restore 1591
