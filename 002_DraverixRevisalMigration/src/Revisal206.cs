/*
 * Builds an in-memory, typed copy of part of the legacy database schema. The DataSet's constructor
 * finds the public nested DataTable classes by reflection and adds one instance of each. Each
 * table, through TypedTable, turns the properties declared on its row class into columns and
 * creates its rows through a factory, so its rows are that row class. Every row property reads and
 * writes through TypedRow.Get and Set, which take the column name from the calling property's
 * name. A property's name is therefore also the column name the adapters put into their SELECT
 * text.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Draverix.Revisal.Migration
{
    /// <summary>
    /// Typed DataSet over the Revisal 2.06 Access tables, shaped like the designer's output but with
    /// only the tables and columns the migration reads. Each row class declares its columns as typed
    /// properties and its table makes one DataColumn per property (same name and type). As with the
    /// designer defaults, a DBNull text column reads as null and a DBNull number throws
    /// StrongTypingException.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public partial class Revisal206 : DataSet
    {
        /// <summary>
        /// Adding a table needs only a new public, non-abstract nested class deriving from
        /// TypedTable with a parameterless constructor; Activator.CreateInstance calls that
        /// constructor and throws if there is none.
        /// </summary>
        public Revisal206()
        {
            DataSetName = "Revisal206";
            // GetNestedTypes without flags returns public nested types only; the filter drops the
            // row classes, which are not DataTables, and TypedTable itself, which is both abstract
            // and an open generic. Tables.Add throws on a second table with the same name, so each
            // table class must pass a distinct name.
            foreach (var type in typeof(Revisal206).GetNestedTypes())
                if (!type.IsAbstract && !type.IsGenericTypeDefinition && typeof(DataTable).IsAssignableFrom(type))
                    Tables.Add((DataTable)Activator.CreateInstance(type));
        }

        /// <summary>
        /// Base of every table class: TRow fixes both the column set and the class of the rows
        /// created, and TypedTableBase lets the table be enumerated as TRow.
        /// </summary>
        public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : TypedRow
        {
            /// <summary>
            /// Factory supplied by the derived table and called in NewRowFromBuilder; it is what
            /// makes rows of this table instances of TRow rather than plain DataRow.
            /// </summary>
            private readonly Func<DataRowBuilder, TRow> _newRow;

            protected TypedTable(string tableName, Func<DataRowBuilder, TRow> newRow)
            {
                TableName = tableName;
                _newRow = newRow;
                // DeclaredOnly limits the columns to the row class's own properties, leaving out
                // those inherited from DataRow such as RowError, Table or ItemArray, which would
                // otherwise become columns too. Example: TblStariSocietateRow gives an Int32
                // column StareSocietateID and a String column StareSocietateDenumire. Helpers such
                // as IsJudetDenumireNull are methods, not properties, so they add no column.
                foreach (var property in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    Columns.Add(property.Name, property.PropertyType);
            }

            /// <summary>
            /// Shorthand over Rows.Count, so it counts every row held in the collection whatever
            /// its RowState.
            /// </summary>
            public int Count => Rows.Count;
            /// <summary>
            /// The cast succeeds because NewRowFromBuilder makes every row of this table a TRow; an
            /// index outside 0..Count-1 throws from Rows.
            /// </summary>
            public TRow this[int index] => (TRow)Rows[index];
            /// <summary>
            /// DataTable calls this whenever it creates a row, including the rows an adapter's Fill
            /// adds, so overriding it is what makes every row a TRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => _newRow(builder);
            /// <summary>
            /// Must name the same class NewRowFromBuilder builds, since DataTable takes it as the
            /// type of its rows.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);
        }

        /// <summary>
        /// Base of every row class; the derived properties are one-line wrappers over Get and Set,
        /// so the null rules are kept here only.
        /// </summary>
        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder builder) : base(builder) { }

            // The column is the calling property's name.
            protected T Get<T>([CallerMemberName] string column = null)
            {
                // The cell holds the column's type, which TypedTable took from this same
                // property's type, so the cast is an exact unboxing or reference cast, e.g. Int32
                // for AngajatorID.
                if (!IsNull(column))
                    return (T)this[column];
                // For a reference type such as string, default(T) is null, so a DBNull cell reads
                // as null; for a value type such as int or DateTime the comparison is false and
                // execution falls through to the throw.
                if (default(T) == null)
                    return default(T);
                // Example: a TblContracteRow whose AuditDate is DBNull throws here with
                // 'AuditDate' and 'TblContracte' in the message, so callers test IsNull first on
                // int or date columns that may be empty.
                throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
            }

            /// <summary>
            /// The value parameter is object, so int and DateTime values are boxed; the column name
            /// again comes from the calling property, here its setter.
            /// </summary>
            protected void Set(object value, [CallerMemberName] string column = null)
            {
                // Null becomes DBNull.Value, so assigning a null string empties the cell; a value
                // of a type the column cannot hold makes the DataRow indexer throw.
                this[column] = value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Employer row; its int properties carry the same names as the key columns of the lookup
        /// tables declared below, e.g. LocalitateID in TblLocalitati and StareSocietateID in
        /// TblStariSocietate.
        /// </summary>
        public class TblAngajatoriRow : TypedRow
        {
            /// <summary>
            /// Internal, so outside this assembly rows come only from the table's factory lambda,
            /// which passes on the builder DataTable supplies.
            /// </summary>
            internal TblAngajatoriRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Reading any of these int properties on a DBNull cell throws StrongTypingException;
            /// only the string properties below read DBNull as null.
            /// </summary>
            public int AngajatorID { get => Get<int>(); set => Set(value); }
            public int StareSocietateID { get => Get<int>(); set => Set(value); }
            public int LocalitateID { get => Get<int>(); set => Set(value); }
            public int DomeniuActivitateID { get => Get<int>(); set => Set(value); }
            public int FormaJuridicaID { get => Get<int>(); set => Set(value); }
            public int FormaOrganizareID { get => Get<int>(); set => Set(value); }
            public int FormaProprietateID { get => Get<int>(); set => Set(value); }
            public int TipSocietateID { get => Get<int>(); set => Set(value); }
            public int NationalitateID { get => Get<int>(); set => Set(value); }
            public string AngajatorCUI { get => Get<string>(); set => Set(value); }
            public string AngajatorCIF { get => Get<string>(); set => Set(value); }
            public string AngajatorDenumire { get => Get<string>(); set => Set(value); }
            public string AngajatorCUIParinte { get => Get<string>(); set => Set(value); }
            public string AngajatorDenumireParinte { get => Get<string>(); set => Set(value); }
            public string AngajatorSector { get => Get<string>(); set => Set(value); }
            public string AngajatorStrada { get => Get<string>(); set => Set(value); }
            public string AngajatorNumar { get => Get<string>(); set => Set(value); }
            public string AngajatorBloc { get => Get<string>(); set => Set(value); }
            public string AngajatorApart { get => Get<string>(); set => Set(value); }
            public string ContactEmail { get => Get<string>(); set => Set(value); }
            public string ContactFax { get => Get<string>(); set => Set(value); }
            public string ContactTelefon { get => Get<string>(); set => Set(value); }
            public string ContactReprezentantLegal { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Passes the database table name and the factory TypedTable.NewRowFromBuilder calls; the
        /// name must match the source table, because the adapters use it in their FROM clause and
        /// table mapping.
        /// </summary>
        public class TblAngajatoriDataTable : TypedTable<TblAngajatoriRow>
        {
            public TblAngajatoriDataTable() : base("TblAngajatori", b => new TblAngajatoriRow(b)) { }
        }

        /// <summary>
        /// History counterpart of the employer row; it also carries AngajatorID, the column
        /// TblAngajatoriHistoryTableAdapter filters on.
        /// </summary>
        public class TblAngajatoriHistoryRow : TypedRow
        {
            internal TblAngajatoriHistoryRow(DataRowBuilder rb) : base(rb) { }
            public int AngajatorHistoryID { get => Get<int>(); set => Set(value); }
            public int AngajatorID { get => Get<int>(); set => Set(value); }
            public int StareSocietateID { get => Get<int>(); set => Set(value); }
            public int DomeniuActivitateID { get => Get<int>(); set => Set(value); }
            public int FormaJuridicaID { get => Get<int>(); set => Set(value); }
            public int FormaOrganizareID { get => Get<int>(); set => Set(value); }
            public int FormaProprietateID { get => Get<int>(); set => Set(value); }
            public int TipSocietateID { get => Get<int>(); set => Set(value); }
            public int NationalitateID { get => Get<int>(); set => Set(value); }
            public string AngajatorDenumire { get => Get<string>(); set => Set(value); }
            public string AngajatorCUI { get => Get<string>(); set => Set(value); }
            public string AngajatorCUIParinte { get => Get<string>(); set => Set(value); }
            public string AngajatorDenumireParinte { get => Get<string>(); set => Set(value); }
        }

        public class TblAngajatoriHistoryDataTable : TypedTable<TblAngajatoriHistoryRow>
        {
            public TblAngajatoriHistoryDataTable() : base("TblAngajatoriHistory", b => new TblAngajatoriHistoryRow(b)) { }
        }

        /// <summary>
        /// Employee row; AngajatorID is the column GetByAngajatorID filters on, and the identity
        /// and name fields are text, so empty ones read as null.
        /// </summary>
        public class TblAngajatiRow : TypedRow
        {
            internal TblAngajatiRow(DataRowBuilder rb) : base(rb) { }
            public int AngajatID { get => Get<int>(); set => Set(value); }
            public int AngajatorID { get => Get<int>(); set => Set(value); }
            public int LocalitateID { get => Get<int>(); set => Set(value); }
            public int NationalitateID { get => Get<int>(); set => Set(value); }
            public int TipActIdentitateID { get => Get<int>(); set => Set(value); }
            public string AngajatAdresa { get => Get<string>(); set => Set(value); }
            public string AngajatCNP { get => Get<string>(); set => Set(value); }
            public string AngajatNume { get => Get<string>(); set => Set(value); }
            public string AngajatPrenume { get => Get<string>(); set => Set(value); }
            public string AngajatMentiuni { get => Get<string>(); set => Set(value); }
        }

        public class TblAngajatiDataTable : TypedTable<TblAngajatiRow>
        {
            public TblAngajatiDataTable() : base("TblAngajati", b => new TblAngajatiRow(b)) { }
        }

        /// <summary>
        /// Only the key and AngajatID are declared, so only these two columns are selected from the
        /// history table.
        /// </summary>
        public class TblAngajatiHistoryRow : TypedRow
        {
            internal TblAngajatiHistoryRow(DataRowBuilder rb) : base(rb) { }
            public int AngajatHistoryID { get => Get<int>(); set => Set(value); }
            public int AngajatID { get => Get<int>(); set => Set(value); }
        }

        public class TblAngajatiHistoryDataTable : TypedTable<TblAngajatiHistoryRow>
        {
            public TblAngajatiHistoryDataTable() : base("TblAngajatiHistory", b => new TblAngajatiHistoryRow(b)) { }
        }

        /// <summary>
        /// All the columns TblContracteTableAdapter selects and saves. The dates are text
        /// (dd/MM/yyyy) except AuditDate and CreationDate.
        /// </summary>
        public class TblContracteRow : TypedRow
        {
            internal TblContracteRow(DataRowBuilder rb) : base(rb) { }
            public int ContractID { get => Get<int>(); set => Set(value); }
            public int AngajatorID { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// AngajatorIniID and AngajatIniID are text, unlike AngajatorID and AngajatID, so a
            /// DBNull there reads as null rather than throwing.
            /// </summary>
            public string AngajatorIniID { get => Get<string>(); set => Set(value); }
            public int AngajatID { get => Get<int>(); set => Set(value); }
            public string AngajatIniID { get => Get<string>(); set => Set(value); }
            public int CorID { get => Get<int>(); set => Set(value); }
            public int TipDurataID { get => Get<int>(); set => Set(value); }
            public int TipNormaID { get => Get<int>(); set => Set(value); }
            public int ContractTipID { get => Get<int>(); set => Set(value); }
            public string ContractNumar { get => Get<string>(); set => Set(value); }
            public string ContractNumarITM { get => Get<string>(); set => Set(value); }
            public string ContractDataInceput { get => Get<string>(); set => Set(value); }
            public string ContractDataSfirsit { get => Get<string>(); set => Set(value); }
            public int TemeiIncetareID { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// ContractIncetat is an int: GetCountAngajatiActiviByAngajatorID treats NULL as a
            /// contract not ended, but reading a NULL through this property throws, so test
            /// IsNull("ContractIncetat") first.
            /// </summary>
            public int ContractIncetat { get => Get<int>(); set => Set(value); }
            public string ContractDataIncetarii { get => Get<string>(); set => Set(value); }
            public int TemeiReactivareID { get => Get<int>(); set => Set(value); }
            public string ContractDataReactivare { get => Get<string>(); set => Set(value); }
            public string ContractTemeiIncetare { get => Get<string>(); set => Set(value); }
            public string ContractDetalii { get => Get<string>(); set => Set(value); }
            public string ContractData { get => Get<string>(); set => Set(value); }
            public string ContractDataITM { get => Get<string>(); set => Set(value); }
            public string ContractGUID { get => Get<string>(); set => Set(value); }
            public string ContractDataInf { get => Get<string>(); set => Set(value); }
            public int TipActID { get => Get<int>(); set => Set(value); }
            public string TipOperatie { get => Get<string>(); set => Set(value); }
            public int MotivModificareID { get => Get<int>(); set => Set(value); }
            public string MotivModificareExplicatie { get => Get<string>(); set => Set(value); }
            public string DataOperarii { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// AuditDate and CreationDate are DateTime, a value type, so like the int columns they
            /// throw on DBNull.
            /// </summary>
            public DateTime AuditDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime CreationDate { get => Get<DateTime>(); set => Set(value); }
        }

        public class TblContracteDataTable : TypedTable<TblContracteRow>
        {
            public TblContracteDataTable() : base("TblContracte", b => new TblContracteRow(b)) { }
        }

        /// <summary>
        /// Contract history row with only its key and ContractID, the column
        /// TblContracteHistoryTableAdapter filters on.
        /// </summary>
        public class TblContracteHistoryRow : TypedRow
        {
            internal TblContracteHistoryRow(DataRowBuilder rb) : base(rb) { }
            public int ContractHistoryID { get => Get<int>(); set => Set(value); }
            public int ContractID { get => Get<int>(); set => Set(value); }
        }

        public class TblContracteHistoryDataTable : TypedTable<TblContracteHistoryRow>
        {
            public TblContracteHistoryDataTable() : base("TblContracteHistory", b => new TblContracteHistoryRow(b)) { }
        }

        /// <summary>
        /// Contracts of company leaders: such a contract has a second parent (see
        /// AutoMappedParentsContract).
        /// </summary>
        public class TblContracteConduceriRow : TypedRow
        {
            internal TblContracteConduceriRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// ContractID is the only column, so a result from GetByContractID can tell only
            /// whether a contract has a row in this table.
            /// </summary>
            public int ContractID { get => Get<int>(); set => Set(value); }
        }

        public class TblContracteConduceriDataTable : TypedTable<TblContracteConduceriRow>
        {
            public TblContracteConduceriDataTable() : base("TblContracteConduceri", b => new TblContracteConduceriRow(b)) { }
        }

        public class TblStariSocietateRow : TypedRow
        {
            internal TblStariSocietateRow(DataRowBuilder rb) : base(rb) { }
            public int StareSocietateID { get => Get<int>(); set => Set(value); }
            public string StareSocietateDenumire { get => Get<string>(); set => Set(value); }
        }

        public class TblStariSocietateDataTable : TypedTable<TblStariSocietateRow>
        {
            public TblStariSocietateDataTable() : base("TblStariSocietate", b => new TblStariSocietateRow(b)) { }
        }

        /// <summary>
        /// Key/value rows; both columns are strings, so a DBNull value reads as null.
        /// </summary>
        public class TblParametersRow : TypedRow
        {
            internal TblParametersRow(DataRowBuilder rb) : base(rb) { }
            public string ParameterName { get => Get<string>(); set => Set(value); }
            public string ParameterValue { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// Gives the same answer as ParameterName == null, since Set stores null as DBNull, but
            /// tests the cell without the cast.
            /// </summary>
            public bool IsParameterNameNull() => IsNull(nameof(ParameterName));
        }

        public class TblParametersDataTable : TypedTable<TblParametersRow>
        {
            public TblParametersDataTable() : base("TblParameters", b => new TblParametersRow(b)) { }
        }

        public class TblLocalitatiRow : TypedRow
        {
            internal TblLocalitatiRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// JudetID carries the same name as the key of TblJudete.
            /// </summary>
            public int LocalitateID { get => Get<int>(); set => Set(value); }
            public int JudetID { get => Get<int>(); set => Set(value); }
            public string LocalitateDenumire { get => Get<string>(); set => Set(value); }
        }

        public class TblLocalitatiDataTable : TypedTable<TblLocalitatiRow>
        {
            public TblLocalitatiDataTable() : base("TblLocalitati", b => new TblLocalitatiRow(b)) { }
        }

        public class TblCorRow : TypedRow
        {
            internal TblCorRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// CorID carries the same name as the CorID column of TblContracteRow.
            /// </summary>
            public int CorID { get => Get<int>(); set => Set(value); }
            public string CorCod { get => Get<string>(); set => Set(value); }
            public string CorDenumire { get => Get<string>(); set => Set(value); }
            public string VersiuneNomenclator { get => Get<string>(); set => Set(value); }
        }

        public class TblCorDataTable : TypedTable<TblCorRow>
        {
            public TblCorDataTable() : base("TblCor", b => new TblCorRow(b)) { }
        }

        public class TblDomeniiActivitateRow : TypedRow
        {
            internal TblDomeniiActivitateRow(DataRowBuilder rb) : base(rb) { }
            public int DomeniuActivitateID { get => Get<int>(); set => Set(value); }
            public string DomeniuActivitateCod { get => Get<string>(); set => Set(value); }
            public string DomeniuActivitateDenumire { get => Get<string>(); set => Set(value); }
            public string Versiune { get => Get<string>(); set => Set(value); }
        }

        public class TblDomeniiActivitateDataTable : TypedTable<TblDomeniiActivitateRow>
        {
            public TblDomeniiActivitateDataTable() : base("TblDomeniiActivitate", b => new TblDomeniiActivitateRow(b)) { }
        }

        public class TblFormeJuridiceRow : TypedRow
        {
            internal TblFormeJuridiceRow(DataRowBuilder rb) : base(rb) { }
            public int FormaJuridicaID { get => Get<int>(); set => Set(value); }
            public string FormaJuridicaDenumire { get => Get<string>(); set => Set(value); }
        }

        public class TblFormeJuridiceDataTable : TypedTable<TblFormeJuridiceRow>
        {
            public TblFormeJuridiceDataTable() : base("TblFormeJuridice", b => new TblFormeJuridiceRow(b)) { }
        }

        public class TblFormeOrganizareRow : TypedRow
        {
            internal TblFormeOrganizareRow(DataRowBuilder rb) : base(rb) { }
            public int FormaOrganizareID { get => Get<int>(); set => Set(value); }
            public string FormaOrganizareDenumire { get => Get<string>(); set => Set(value); }
        }

        public class TblFormeOrganizareDataTable : TypedTable<TblFormeOrganizareRow>
        {
            public TblFormeOrganizareDataTable() : base("TblFormeOrganizare", b => new TblFormeOrganizareRow(b)) { }
        }

        public class TblFormeProprietateRow : TypedRow
        {
            internal TblFormeProprietateRow(DataRowBuilder rb) : base(rb) { }
            public int FormaProprietateID { get => Get<int>(); set => Set(value); }
            public string FormaProprietateDenumire { get => Get<string>(); set => Set(value); }
        }

        public class TblFormeProprietateDataTable : TypedTable<TblFormeProprietateRow>
        {
            public TblFormeProprietateDataTable() : base("TblFormeProprietate", b => new TblFormeProprietateRow(b)) { }
        }

        public class TblTipuriSocietateRow : TypedRow
        {
            internal TblTipuriSocietateRow(DataRowBuilder rb) : base(rb) { }
            public int TipSocietateID { get => Get<int>(); set => Set(value); }
            public string TipSocietateDenumire { get => Get<string>(); set => Set(value); }
        }

        public class TblTipuriSocietateDataTable : TypedTable<TblTipuriSocietateRow>
        {
            public TblTipuriSocietateDataTable() : base("TblTipuriSocietate", b => new TblTipuriSocietateRow(b)) { }
        }

        public class TblCetateniiRow : TypedRow
        {
            internal TblCetateniiRow(DataRowBuilder rb) : base(rb) { }
            public int CetatenieID { get => Get<int>(); set => Set(value); }
            public string CetatenieDenumire { get => Get<string>(); set => Set(value); }
        }

        public class TblCetateniiDataTable : TypedTable<TblCetateniiRow>
        {
            public TblCetateniiDataTable() : base("TblCetatenii", b => new TblCetateniiRow(b)) { }
        }

        public class TblNationalitatiRow : TypedRow
        {
            internal TblNationalitatiRow(DataRowBuilder rb) : base(rb) { }
            public int NationalitateID { get => Get<int>(); set => Set(value); }
            public string NationalitateDenumire { get => Get<string>(); set => Set(value); }
            public string NationalitateAbreviere { get => Get<string>(); set => Set(value); }
        }

        public class TblNationalitatiDataTable : TypedTable<TblNationalitatiRow>
        {
            public TblNationalitatiDataTable() : base("TblNationalitati", b => new TblNationalitatiRow(b)) { }
        }

        public class TblJudeteRow : TypedRow
        {
            internal TblJudeteRow(DataRowBuilder rb) : base(rb) { }
            public int JudetID { get => Get<int>(); set => Set(value); }
            public string JudetDenumire { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// nameof keeps the string equal to the property name, which is also the column name,
            /// if the property is renamed.
            /// </summary>
            public bool IsJudetDenumireNull() => IsNull(nameof(JudetDenumire));
        }

        public class TblJudeteDataTable : TypedTable<TblJudeteRow>
        {
            public TblJudeteDataTable() : base("TblJudete", b => new TblJudeteRow(b)) { }
        }

        public class TblTipuriActeIdentitateRow : TypedRow
        {
            internal TblTipuriActeIdentitateRow(DataRowBuilder rb) : base(rb) { }
            public int TipActIdentitateID { get => Get<int>(); set => Set(value); }
            public string TipActIdentitateDenumire { get => Get<string>(); set => Set(value); }
            public bool IsTipActIdentitateDenumireNull() => IsNull(nameof(TipActIdentitateDenumire));
        }

        public class TblTipuriActeIdentitateDataTable : TypedTable<TblTipuriActeIdentitateRow>
        {
            public TblTipuriActeIdentitateDataTable() : base("TblTipuriActeIdentitate", b => new TblTipuriActeIdentitateRow(b)) { }
        }

        public class TblTipuriContracteRow : TypedRow
        {
            internal TblTipuriContracteRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The key is named TipContractID, while TblContracteRow names its column
            /// ContractTipID.
            /// </summary>
            public int TipContractID { get => Get<int>(); set => Set(value); }
            public string TipContractDenumire { get => Get<string>(); set => Set(value); }
            public bool IsTipContractDenumireNull() => IsNull(nameof(TipContractDenumire));
        }

        public class TblTipuriContracteDataTable : TypedTable<TblTipuriContracteRow>
        {
            public TblTipuriContracteDataTable() : base("TblTipuriContracte", b => new TblTipuriContracteRow(b)) { }
        }

        public class TblTipuriDurataRow : TypedRow
        {
            internal TblTipuriDurataRow(DataRowBuilder rb) : base(rb) { }
            public int TipDurataID { get => Get<int>(); set => Set(value); }
            public string TipDurataDenumire { get => Get<string>(); set => Set(value); }
            public bool IsTipDurataDenumireNull() => IsNull(nameof(TipDurataDenumire));
        }

        public class TblTipuriDurataDataTable : TypedTable<TblTipuriDurataRow>
        {
            public TblTipuriDurataDataTable() : base("TblTipuriDurata", b => new TblTipuriDurataRow(b)) { }
        }

        public class TblTipuriNormaRow : TypedRow
        {
            internal TblTipuriNormaRow(DataRowBuilder rb) : base(rb) { }
            public int TipNormaID { get => Get<int>(); set => Set(value); }
            public string TipNormaDenumire { get => Get<string>(); set => Set(value); }
            public bool IsTipNormaDenumireNull() => IsNull(nameof(TipNormaDenumire));
        }

        public class TblTipuriNormaDataTable : TypedTable<TblTipuriNormaRow>
        {
            public TblTipuriNormaDataTable() : base("TblTipuriNorma", b => new TblTipuriNormaRow(b)) { }
        }

        public class TblTemeiuriLegaleRow : TypedRow
        {
            internal TblTemeiuriLegaleRow(DataRowBuilder rb) : base(rb) { }
            public int TemeiLegalID { get => Get<int>(); set => Set(value); }
            public string TemeiLegalDenumire { get => Get<string>(); set => Set(value); }
            public bool IsTemeiLegalDenumireNull() => IsNull(nameof(TemeiLegalDenumire));
        }

        public class TblTemeiuriLegaleDataTable : TypedTable<TblTemeiuriLegaleRow>
        {
            /// <summary>
            /// Like every table class above, it is found by the Revisal206 constructor, so no list
            /// of tables needs updating when one is added.
            /// </summary>
            public TblTemeiuriLegaleDataTable() : base("TblTemeiuriLegale", b => new TblTemeiuriLegaleRow(b)) { }
        }
    }
}
