/*
 * Keeps process-wide caches of the lookup tables read from the Revisal206 database and resolves
 * ids to names or mapping objects. Each GetXById accessor checks its static field and, when it is
 * still null, runs the matching Fill method. That method reads the whole table through a typed
 * table adapter using ConfigurationSettings.ConnectionString and stores it, so later calls only
 * read memory. Simple tables become id-to-name dictionaries read through GetById, while
 * localities, COR entries and activity domains become lists searched by Id. The three public Fill
 * methods can also be called up front, or again to rebuild their list.
 */
namespace Draverix.Revisal.Migration
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Draverix.Revisal.Migration.MappingEntities;
    using Draverix.Revisal.Migration.Revisal206TableAdapters;
    using Draverix.Revisal.Migration.Properties;

    public class Nomenclatoare
    {
        #region Variables...
        /// <summary>
        /// Each dictionary maps a table's integer id to a display string and stays null until its
        /// GetXById accessor first runs; null is the only signal that triggers loading, so an empty
        /// table still counts as loaded.
        /// </summary>
        private static Dictionary<int, string> _formaJuridica;
        private static Dictionary<int, string> _formaOrganizare;
        private static Dictionary<int, string> _formeProprietate;
        private static Dictionary<int, string> _nivelInfiintare;
        /// <summary>
        /// Holds citizenship names keyed by CetatenieID, filled by FillCetatenii.
        /// </summary>
        private static Dictionary<int, string> _centatenii;
        /// <summary>
        /// Values here are nationality abbreviations, not names (see FillNationalitati).
        /// </summary>
        private static Dictionary<int, string> _nationalitati;
        private static Dictionary<int, string> _judete;
        private static Dictionary<int, string> _tipuriActeIdentitate;
        private static Dictionary<int, string> _tipuriContracte;
        private static Dictionary<int, string> _tipuriDurata;
        private static Dictionary<int, string> _tipuriNorma;
        private static Dictionary<int, string> _temeiuriLegale;
        /// <summary>
        /// These lists keep whole mapping objects rather than a single string, and lookups scan
        /// them in order by Id.
        /// </summary>
        private static List<Localitate> _localitati;
        private static List<Cor> _cor;
        private static List<DomeniuActivitate> _domeniiActivitate;
        #endregion

        public static void FillLocalitati()
        {
            // Typed table that receives every locality row before the rows are copied into
            // Localitate objects.
            var localitati = new Revisal206.TblLocalitatiDataTable();

            // The adapter's connection string is set from ConfigurationSettings before Fill, so
            // the table is read from whichever database that setting names; every Fill method in
            // this class follows the same pattern.
            var adapter = new TblLocalitatiTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };
            // Dispose runs in finally so the adapter is released even when Fill throws; the
            // exception then propagates and _localitati keeps its previous value, which is null on
            // a first load.
            try
            {
                adapter.Fill(localitati);
            }
            finally
            {
                adapter.Dispose();
            }

            // A new list replaces the old one, so calling FillLocalitati again rebuilds the cache
            // instead of appending duplicates.
            _localitati = new List<Localitate>();
            foreach (Revisal206.TblLocalitatiRow localitate in localitati)
            {
                _localitati.Add(new Localitate()
                {
                    Denumire = localitate.LocalitateDenumire,
                    Id = localitate.LocalitateID,
                    JudetId = localitate.JudetID
                });
            }
        }

        /// <summary>
        /// Returns the cached list without loading it, so it is null until FillLocalitati or
        /// GetLocalitateById has run; callers get the same list instance the lookups search.
        /// </summary>
        internal static List<Localitate> Localitati
        {
            get { return _localitati; }
        }

        /// <summary>
        /// Like Localitati, this does not trigger FillCor and is null until the COR list is loaded.
        /// </summary>
        internal static List<Cor> Cor
        {
            get { return _cor; }
        }

        /// <summary>
        /// Null until FillDomeniiActivitate or GetDomeniuActivitateById has loaded the list.
        /// </summary>
        internal static List<DomeniuActivitate> DomeniiActivitate
        {
            get { return _domeniiActivitate; }
        }

        /// <summary>
        /// Same load-then-copy pattern as FillLocalitati; each Cor keeps its nomenclature version
        /// alongside code and name.
        /// </summary>
        public static void FillCor()
        {
            var cor = new Revisal206.TblCorDataTable();

            var adapter = new TblCorTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            try
            {
                adapter.Fill(cor);
            }
            finally
            {
                adapter.Dispose();
            }

            _cor = new List<Cor>();
            foreach (Revisal206.TblCorRow nomenCor in cor)
            {
                _cor.Add(new Cor
                {
                    Denumire = nomenCor.CorDenumire,
                    Id = nomenCor.CorID,
                    Cod = nomenCor.CorCod,
                    VersiuneNomenclator = nomenCor.VersiuneNomenclator
                });
            }
        }

        /// <summary>
        /// Loads activity domains into DomeniuActivitate objects, carrying each row's code and
        /// version with the id and name.
        /// </summary>
        public static void FillDomeniiActivitate()
        {
            var caen = new Revisal206.TblDomeniiActivitateDataTable();
            var adapter = new TblDomeniiActivitateTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };
            try
            {
                adapter.Fill(caen);
            }
            finally
            {
                adapter.Dispose();
            }

            _domeniiActivitate = new List<DomeniuActivitate>();
            foreach (Revisal206.TblDomeniiActivitateRow item in caen)
            {
                _domeniiActivitate.Add(new DomeniuActivitate
                {
                    Denumire = item.DomeniuActivitateDenumire,
                    Id = item.DomeniuActivitateID,
                    Cod = item.DomeniuActivitateCod,
                    Versiune = item.Versiune
                });
            }
        }

        /// <summary>
        /// Builds the id-to-name map for legal forms. Dictionary.Add throws ArgumentException on a
        /// repeated FormaJuridicaID, and that exception reaches the caller of GetFormaJuridicaById.
        /// </summary>
        private static void FillFormaJuridica()
        {
            var adapter = new TblFormeJuridiceTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblFormeJuridiceDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _formaJuridica = new Dictionary<int, string>();
            foreach (Revisal206.TblFormeJuridiceRow row in dataTable)
            {
                _formaJuridica.Add(row.FormaJuridicaID, row.FormaJuridicaDenumire);
            }
        }

        private static void FillFormaOrganizare()
        {
            var adapter = new TblFormeOrganizareTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblFormeOrganizareDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _formaOrganizare = new Dictionary<int, string>();
            foreach (Revisal206.TblFormeOrganizareRow row in dataTable)
            {
                _formaOrganizare.Add(row.FormaOrganizareID, row.FormaOrganizareDenumire);
            }
        }

        private static void FillFormeProprietate()
        {
            var adapter = new TblFormeProprietateTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblFormeProprietateDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _formeProprietate = new Dictionary<int, string>();
            foreach (Revisal206.TblFormeProprietateRow row in dataTable)
            {
                _formeProprietate.Add(row.FormaProprietateID, row.FormaProprietateDenumire);
            }
        }

        /// <summary>
        /// The nivel infiintare values come from TblTipuriSocietate, keyed by TipSocietateID and
        /// holding TipSocietateDenumire.
        /// </summary>
        private static void FillNivelInfiintare()
        {
            var adapter = new TblTipuriSocietateTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblTipuriSocietateDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _nivelInfiintare = new Dictionary<int, string>();
            foreach (Revisal206.TblTipuriSocietateRow row in dataTable)
            {
                _nivelInfiintare.Add(row.TipSocietateID, row.TipSocietateDenumire);
            }
        }

        /// <summary>
        /// Fills _centatenii with citizenship names keyed by CetatenieID; every row is added, with
        /// no null check on the name.
        /// </summary>
        private static void FillCetatenii()
        {
            var adapter = new TblCetateniiTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblCetateniiDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _centatenii = new Dictionary<int, string>();
            foreach (Revisal206.TblCetateniiRow row in dataTable)
            {
                _centatenii.Add(row.CetatenieID, row.CetatenieDenumire);
            }
        }

        private static void FillNationalitati()
        {
            var adapter = new TblNationalitatiTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblNationalitatiDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _nationalitati = new Dictionary<int, string>();
            foreach (Revisal206.TblNationalitatiRow row in dataTable)
            {
                // Rows whose NationalitateDenumire is null or empty are skipped, yet the value
                // stored is NationalitateAbreviere, so GetNationalitateById returns the
                // abbreviation and skipped ids resolve to null.
                if (!(string.IsNullOrEmpty(row.NationalitateDenumire)))
                {
                    _nationalitati.Add(row.NationalitateID, row.NationalitateAbreviere);
                }
            }
        }

        private static void FillJudete()
        {
            var adapter = new TblJudeteTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };
            var dataTable = new Revisal206.TblJudeteDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _judete = new Dictionary<int, string>();
            foreach (Revisal206.TblJudeteRow row in dataTable)
            {
                // Counties with a null JudetDenumire are left out, so their ids resolve to null
                // exactly like unknown ids.
                if (!row.IsJudetDenumireNull())
                {
                    _judete.Add(row.JudetID, row.JudetDenumire);
                }
            }
        }

        private static void FillTipuriActeIdentitate()
        {
            var adapter = new TblTipuriActeIdentitateTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblTipuriActeIdentitateDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _tipuriActeIdentitate = new Dictionary<int, string>();
            foreach (Revisal206.TblTipuriActeIdentitateRow row in dataTable)
            {
                // Same filter as the county table: identity document types without a name are
                // never cached.
                if (!row.IsTipActIdentitateDenumireNull())
                {
                    _tipuriActeIdentitate.Add(row.TipActIdentitateID, row.TipActIdentitateDenumire);
                }
            }
        }

        private static void FillTipuriContracte()
        {
            var adapter = new TblTipuriContracteTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblTipuriContracteDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _tipuriContracte = new Dictionary<int, string>();
            foreach (Revisal206.TblTipuriContracteRow row in dataTable)
            {
                // Contract types with a null name are skipped and later look unknown to
                // GetTipContractById.
                if (!row.IsTipContractDenumireNull())
                {
                    _tipuriContracte.Add(row.TipContractID, row.TipContractDenumire);
                }
            }
        }

        private static void FillTipuriDurata()
        {
            var adapter = new TblTipuriDurataTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblTipuriDurataDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _tipuriDurata = new Dictionary<int, string>();
            foreach (Revisal206.TblTipuriDurataRow row in dataTable)
            {
                // Rows without a duration type name are dropped from the map.
                if (!row.IsTipDurataDenumireNull())
                {
                    _tipuriDurata.Add(row.TipDurataID, row.TipDurataDenumire);
                }
            }
        }

        private static void FillTipuriNorma()
        {
            var adapter = new TblTipuriNormaTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblTipuriNormaDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _tipuriNorma = new Dictionary<int, string>();
            foreach (Revisal206.TblTipuriNormaRow row in dataTable)
            {
                // Work-norm types lacking a name are omitted, so GetTipNormaById returns null for
                // them.
                if (!row.IsTipNormaDenumireNull())
                {
                    _tipuriNorma.Add(row.TipNormaID, row.TipNormaDenumire);
                }
            }
        }

        private static void FillTemeiuriLegale()
        {
            var adapter = new TblTemeiuriLegaleTableAdapter()
            {
                Connection =
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                }
            };

            var dataTable = new Revisal206.TblTemeiuriLegaleDataTable();

            try
            {
                adapter.Fill(dataTable);
            }
            finally
            {
                adapter.Dispose();
            }

            _temeiuriLegale = new Dictionary<int, string>();
            foreach (Revisal206.TblTemeiuriLegaleRow row in dataTable)
            {
                // Legal bases whose name is null are not cached.
                if (!row.IsTemeiLegalDenumireNull())
                {
                    _temeiuriLegale.Add(row.TemeiLegalID, row.TemeiLegalDenumire);
                }
            }
        }

        /// <summary>
        /// Shared lookup for all dictionary caches: returns the stored string, or null when the
        /// dictionary has not been built or holds no such key. Callers cannot tell these two cases
        /// apart.
        /// </summary>
        private static string GetById<T>(Dictionary<T, string> dictionary, T id)
        {
            if (dictionary == null)
                return null;

            if (dictionary.ContainsKey(id))
                return dictionary[id];

            return null;
        }

        /// <summary>
        /// Example: the first GetFormaJuridicaById(3) finds _formaJuridica null, loads the whole
        /// table once, then returns the name stored under 3, or null if there is none; later calls
        /// for any id reuse that dictionary.
        /// </summary>
        public static string GetFormaJuridicaById(int id)
        {
            if (_formaJuridica == null)
                FillFormaJuridica();

            return GetById(_formaJuridica, id);
        }

        public static string GetFormaOrganizareById(int id)
        {
            if (_formaOrganizare == null)
                FillFormaOrganizare();

            return GetById(_formaOrganizare, id);
        }

        public static string GetFormaProprietateById(int id)
        {
            if (_formeProprietate == null)
                FillFormeProprietate();

            return GetById(_formeProprietate, id);
        }

        public static string GetNivelInfiintareById(int id)
        {
            if (_nivelInfiintare == null)
                FillNivelInfiintare();

            return GetById(_nivelInfiintare, id);
        }

        internal static string GetCetatenieById(int id)
        {
            if (_centatenii == null)
                FillCetatenii();

            return GetById(_centatenii, id);
        }

        /// <summary>
        /// Returns the abbreviation stored by FillNationalitati, not the nationality name.
        /// </summary>
        public static string GetNationalitateById(int id)
        {
            if (_nationalitati == null)
                FillNationalitati();

            return GetById(_nationalitati, id);
        }

        /// <summary>
        /// First call loads all counties; ids of counties with no name give null.
        /// </summary>
        public static string GetJudetById(int id)
        {
            if (_judete == null)
                FillJudete();

            return GetById(_judete, id);
        }

        public static string GetTipActIdentitateById(int id)
        {
            if (_tipuriActeIdentitate == null)
                FillTipuriActeIdentitate();

            return GetById(_tipuriActeIdentitate, id);
        }

        public static string GetTipContractById(int id)
        {
            if (_tipuriContracte == null)
                FillTipuriContracte();

            return GetById(_tipuriContracte, id);
        }

        public static string GetTipDurataById(int id)
        {
            if (_tipuriDurata == null)
                FillTipuriDurata();

            return GetById(_tipuriDurata, id);
        }

        internal static string GetTipNormaById(int id)
        {
            if (_tipuriNorma == null)
                FillTipuriNorma();

            return GetById(_tipuriNorma, id);
        }

        internal static string GetTemeiLegalById(int id)
        {
            if (_temeiuriLegale == null)
                FillTemeiuriLegale();

            return GetById(_temeiuriLegale, id);
        }

        /// <summary>
        /// Unlike the dictionary lookups this scans the list in order, returning the first
        /// Localitate whose Id matches or null when none does, so duplicate ids resolve to the
        /// earliest row.
        /// </summary>
        internal static Localitate GetLocalitateById(int id)
        {
            if (_localitati == null)
                FillLocalitati();

            return _localitati.Where(l => l.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Same linear search as GetLocalitateById, over COR entries loaded on first use.
        /// </summary>
        internal static Cor GetCorById(int id)
        {
            if (_cor == null)
                FillCor();

            return _cor.Where(c => c.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Any exception, including a failed database read inside FillDomeniiActivitate, is caught
        /// and turned into null, so callers cannot tell a load failure from an unknown id. Because
        /// the field stays null after a first load fails, the next call tries the database again.
        /// </summary>
        internal static DomeniuActivitate GetDomeniuActivitateById(int id)
        {
            try
            {
                if (_domeniiActivitate == null)
                    FillDomeniiActivitate();

                return _domeniiActivitate.Where(d => d.Id == id).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
