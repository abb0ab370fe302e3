/*
 * Static read access to the Revisal206 source database through typed TableAdapters. Each method
 * creates an adapter, sets its connection string from ConfigurationSettings, runs one query and
 * disposes the adapter in finally, so calls share no connection. Lookups by id return the first
 * row or null. Lookups by parent id return arrays, or null when there are no rows, so callers must
 * null-check instead of expecting empty arrays. StariSocietate is the only cache read here.
 * FillAngajati and FillContracte populate _angajati and _contracte, which no method in this class
 * reads back.
 */
using System.Collections.Generic;
using System.Linq;
using Draverix.Revisal.Migration.Revisal206TableAdapters;
namespace Draverix.Revisal.Migration
{
    public class Revisal206DataService
    {
        /// <summary>
        /// Cache for StariSocietate. It is reloaded whenever it is null or has zero rows, so an
        /// empty source table is queried again on every access.
        /// </summary>
        static Revisal206.TblStariSocietateDataTable _stariSocietate = null;
        static Revisal206.TblAngajatiDataTable _angajati;
        static Revisal206.TblContracteDataTable _contracte;

        public static IEnumerable<Revisal206.TblStariSocietateRow> StariSocietate
        {
            get
            {
                if (_stariSocietate == null || _stariSocietate.Rows.Count==0)
                {
                    _stariSocietate = new Revisal206.TblStariSocietateDataTable();
                    FillStariSocietate(_stariSocietate);
                }
                return _stariSocietate;
            }
        }

        /// <summary>
        /// Fills a table owned by the caller; nothing is cached here.
        /// </summary>
        public static void FillAngajatori(Revisal206.TblAngajatoriDataTable angajatori)
        {
            var adapter = new TblAngajatoriTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                adapter.Fill(angajatori);
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// Each call replaces _angajati with a newly filled table and drops the previous one.
        /// </summary>
        public static void FillAngajati()
        {
            _angajati = new Revisal206.TblAngajatiDataTable();
            var adapter = new TblAngajatiTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                adapter.Fill(_angajati);
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// Each call replaces _contracte with a newly filled table.
        /// </summary>
        public static void FillContracte()
        {
            _contracte = new Revisal206.TblContracteDataTable();
            var adapter = new TblContracteTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                adapter.Fill(_contracte);
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// Search by angajatorID
        /// </summary>
        public static Revisal206.TblAngajatoriRow FindAngajatorById(int id)
        {
            // GetByID may return several rows; only the first is used.
            var adapter = new TblAngajatoriTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableAngajatori = adapter.GetByID(id);
                return (tableAngajatori.Count == 0 ? null : tableAngajatori[0]);
            }
            finally
            {
                adapter.Dispose();
            }

        }


        /// <summary>
        /// Adapter Fill adds the query's rows into the passed table, which StariSocietate creates
        /// fresh before each load.
        /// </summary>
        public static void FillStariSocietate(Revisal206.TblStariSocietateDataTable stariSocietateDataTable)
        {
            var adapter = new TblStariSocietateTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                adapter.Fill(stariSocietateDataTable);
            }
            finally
            {
                adapter.Dispose();
            }
        }
        /// <summary>
        /// Search by stareSocietateID
        /// </summary>
        public static Revisal206.TblStariSocietateRow FindStareSocietateById(int id)
        {
            // The first call loads the whole state table. It returns null when no state has the
            // id, and SingleOrDefault throws if two rows share it.
            return StariSocietate.Where(s => s.StareSocietateID == id).SingleOrDefault();
        }

        /// <summary>
        /// Search by angajatID
        /// </summary>

        public static Revisal206.TblAngajatiRow FindAngajatById(int id)
        {
            // Returns the first matching employee row, or null when none exists.
            var adapter = new TblAngajatiTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableAngajati = adapter.GetByID(id);
                return (tableAngajati.Count == 0 ? null : tableAngajati[0]);
            }
            finally
            {
                adapter.Dispose();
            }

        }

        /// <summary>
        /// Search by AngajatorID
        /// </summary>
        public static Revisal206.TblAngajatiRow[] FindAngajatiByAngajatorId(int angajatorId)
        {
            var adapter = new TblAngajatiTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableAngajati = adapter.GetByAngajatorID(angajatorId);
                // Zero rows gives null, not an empty array.
                if (tableAngajati == null || tableAngajati.Rows.Count == 0)
                {
                    return null;
                }
                return tableAngajati.Cast<Revisal206.TblAngajatiRow>().ToArray();
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// Search by contractID
        /// </summary>

        public static Revisal206.TblContracteRow FindContractById(int id)
        {
            // Returns the first matching contract row, or null.
            var adapter = new TblContracteTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableContracte = adapter.GetByID(id);
                return (tableContracte.Count == 0 ? null : tableContracte[0]);
            }
            finally
            {
                adapter.Dispose();
            }

        }

        /// <summary>
        /// Search by angajatID
        /// </summary>
        public static Revisal206.TblContracteRow[] FindContracteByAngajatId(int angajatId)
        {
            var adapter = new TblContracteTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                // Returns all contracts of one employee, or null when they have none.
                var tableContracte = adapter.GetByAngajatID(angajatId);
                if (tableContracte == null || tableContracte.Rows.Count == 0)
                {
                    return null;
                }
                return tableContracte.Cast<Revisal206.TblContracteRow>().ToArray<Revisal206.TblContracteRow>();
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// Search by contractID
        /// </summary>
        public static Revisal206.TblContracteHistoryRow[] FindContracteHistoryByContractId(int contractId)
        {
            // History rows for one contract, or null when there are none.
            var adapter = new TblContracteHistoryTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableContracte = adapter.GetByContractID(contractId);
                if (tableContracte == null || tableContracte.Rows.Count == 0)
                {
                    return null;
                }
                return tableContracte.Cast<Revisal206.TblContracteHistoryRow>().ToArray<Revisal206.TblContracteHistoryRow>();
            }
            finally
            {
                adapter.Dispose();
            }

        }

        /// <summary>
        /// The leader rows (ContracteConduceri) of a contract; null when there are none. That table
        /// is named only in a comment, so a source database without it reads as no leaders.
        /// </summary>
        public static Revisal206.TblContracteConduceriRow[] FindConduceriByContractId(int contractId)
        {
            var adapter = new TblContracteConduceriTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableConduceri = adapter.GetByContractID(contractId);
                // Any OleDbException, not just a missing table, is reported as no leaders.
                return tableConduceri.Count == 0 ? null : tableConduceri.ToArray();
            }
            catch (System.Data.OleDb.OleDbException)
            {
                return null;
            }
            finally
            {
                adapter.Dispose();
            }
        }

        /// <summary>
        /// The variable is named tableContracte, but it holds the employee's history rows, or null
        /// when there are none.
        /// </summary>
        public static Revisal206.TblAngajatiHistoryRow[] FindAngajatiHistoryByAngajatId(int angajatId)
        {
            var adapter = new TblAngajatiHistoryTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableContracte = adapter.GetByAngajatID(angajatId);
                if (tableContracte == null || tableContracte.Rows.Count == 0)
                {
                    return null;
                }
                return tableContracte.Cast<Revisal206.TblAngajatiHistoryRow>().ToArray<Revisal206.TblAngajatiHistoryRow>();
            }
            finally
            {
                adapter.Dispose();
            }

        }

        /// <summary>
        /// Employer history rows for the given id, or null when there are none.
        /// </summary>
        public static Revisal206.TblAngajatoriHistoryRow[] FindAngajatoriHistoryByAngajatorId(int angajatorId)
        {
            var adapter = new TblAngajatoriHistoryTableAdapter();
            adapter.Connection.ConnectionString = ConfigurationSettings.ConnectionString;
            try
            {
                var tableContracte = adapter.GetByAngajatorID(angajatorId);
                if (tableContracte == null || tableContracte.Rows.Count == 0)
                {
                    return null;
                }
                return tableContracte.Cast<Revisal206.TblAngajatoriHistoryRow>().ToArray<Revisal206.TblAngajatoriHistoryRow>();
            }
            finally
            {
                adapter.Dispose();
            }

        }
    }
}
