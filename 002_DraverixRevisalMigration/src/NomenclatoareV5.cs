/*
 * Translates integer ids from an older nomenclature into values of the current Revisal entity
 * model. Enum-like lists are resolved by reading a description through Nomenclatoare and parsing
 * it into a string-backed enum via ParseStringEnum. Some lists go through a Map class's
 * GetNewValue instead. Entity lookups (nationality, locality, activity domain, occupation code)
 * read the old record, then query the NHibernate session from NhConfiguration.CurrentSession for
 * the matching row, returning null when nothing matches. Every method is static and keeps no state
 * of its own.
 */
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using System;
using System.Linq;

namespace Draverix.Revisal.Migration
{
    public class NomenclatoareV5
    {
        /// <summary>
        /// A new map instance is built on every call, as in the other Map-backed lookups below.
        /// </summary>
        public static Cetatenie GetCetatenie(int id)
        {
            return new CetatenieMap().GetNewValue(id);
        }

        public static NivelInfiintare GetNivelInfiintare(int id)
        {
            return new NivelInfiintareMap().GetNewValue(id);
        }

        public static FormaProprietate GetFormaProprietate(int id)
        {
            var descriere = Nomenclatoare.GetFormaProprietateById(id);
            return ParseStringEnum<FormaProprietate>(descriere);
        }

        public static FormaOrganizarePJ? GetFormaOrganizarePJ(int id)
        {
            var descriere = Nomenclatoare.GetFormaOrganizareById(id);
            // Unlike ParseStringEnum, a null or empty description gives null rather than a default
            // value. The text is normalised to an initial capital with the rest lowercase before
            // parsing, so "ABC" is parsed as "Abc".
            return !string.IsNullOrEmpty(descriere)
                       ? StringEnum.Parse<FormaOrganizarePJ>(Char.ToUpper(descriere[0])
                                                                 + descriere.Substring(1).ToLower())
                       : (FormaOrganizarePJ?)null;
        }

        public static FormaJuridicaPJ GetFormaJuridicaPJ(int id)
        {
            var descriere = Nomenclatoare.GetFormaJuridicaById(id);
            return ParseStringEnum<FormaJuridicaPJ>(descriere);
        }

        public static FormaJuridicaPF GetFormaJuridicaPF(int id)
        {
            var descriere = Nomenclatoare.GetFormaJuridicaById(id);
            // If the description does not parse as a current value, it is parsed against the
            // obsolete enum and cast across by its underlying numeric value.
            try
            {
                return ParseStringEnum<FormaJuridicaPF>(descriere);
            }
            catch
            {
                return (FormaJuridicaPF)ParseStringEnum<FormaJuridicaPFObsolete>(descriere);
            }
        }

        public static FormaOrganizarePF GetFormaOrganizarePf(int id)
        {
            var descriere = Nomenclatoare.GetFormaOrganizareById(id);
            return ParseStringEnum<FormaOrganizarePF>(descriere);
        }

        public static Judet GetJudetById(int id)
        {
            var descriere = Nomenclatoare.GetJudetById(id);
            return ParseStringEnum<Judet>(descriere);
        }

        public static Nationalitate GetNationalitate(int id)
        {
            var session = NhConfiguration.CurrentSession();

            var abreviere = Nomenclatoare.GetNationalitateById(id);

            // A missing abbreviation returns null without touching the database.
            if (string.IsNullOrEmpty(abreviere))
            {
                return null;
            }

            // Both sides are upper-cased, so the match ignores case; if several rows match, the
            // first one is taken.
            return session.Query<Nationalitate>().Where(n => n.Abreviere.ToUpper() == abreviere.ToUpper()).FirstOrDefault();
        }

        public static Localitate GetLocalitate(int localitateId)
        {
            Localitate localitate;

            MappingEntities.Localitate oldLoc = Nomenclatoare.GetLocalitateById(localitateId);
            if (oldLoc == null || string.IsNullOrEmpty(oldLoc.Denumire))
            {
                return null;
            }
            
            // The first attempt maps the old id and county directly to a SIRUTA code; it succeeds
            // only if that code exists in the current locality table.
            MappingEntities.LocalitateMapping idMapping = MappingEntities.LocalitateMapping.Get(localitateId, oldLoc.JudetId);
            if (idMapping != null)
            {
                var session = NhConfiguration.CurrentSession();
                localitate = session.Query<Localitate>().Where(l => l.CodSiruta == idMapping.CodSiruta).FirstOrDefault().As<Localitate>();
                if (localitate != null)
                {
                    return localitate;
                }
            }

            // The fallback matches by name within the same county and tries each candidate in
            // order, returning the first whose SIRUTA code exists in the current table.
            var locFound = MappingEntities.LocalitateMapping.Get(oldLoc.Denumire, oldLoc.JudetId);

            if (locFound == null || locFound.Count == 0)
            {
                return null;
            }

            foreach (var currentMapping in locFound)
            {
                var session = NhConfiguration.CurrentSession();
                localitate = session.Query<Localitate>().Where(l => l.CodSiruta == currentMapping.CodSiruta).FirstOrDefault().As<Localitate>();
                if (localitate != null)
                {
                    return localitate;
                }
            }

            return null;
        }

        public static DomeniuActivitate GetDomeniuActivitate(int id)
        {
            var session = NhConfiguration.CurrentSession();
            var mapping = Nomenclatoare.GetDomeniuActivitateById(id);

            if (mapping == null)
            {
                return null;
            }

            string cod = mapping.Cod;
            // Only codes recorded under the CAEN version configured in Parameters.Default are
            // mapped, compared case-insensitively; any other version yields null.
            if (string.IsNullOrEmpty(cod) || string.IsNullOrEmpty(mapping.Versiune) || mapping.Versiune.ToUpper() != Parameters.Default.VersiuneCAEN.ToUpper())
            {
                return null;
            }

            // The numeric part of the version is read and the query targets the next version. For
            // example, "CAEN1" becomes 1, so rows with Versiune 2 are searched. int.Parse throws
            // if what remains after removing "CAEN" is not an integer.
            var versiune = int.Parse(mapping.Versiune.Replace("CAEN", string.Empty));

            return session.Query<DomeniuActivitate>().Where(d => d.Cod == cod && d.Versiune == (versiune + 1)).FirstOrDefault();
        }

        public static TipActIdentitate GetTipActIdentitate(int id)
        {
            return new TipActIdentitateMap().GetNewValue(id);
        }

        public static TipContract GetTipContract(int id)
        {
            return new TipContractMap().GetNewValue(id);
        }

        internal static TipDurata GetTipDurata(int id)
        {
            var descriere = Nomenclatoare.GetTipDurataById(id);
            return ParseStringEnum<TipDurata>(descriere);
        }

        internal static TipNorma GetTipNorma(int id)
        {
            var descriere = Nomenclatoare.GetTipNormaById(id);
            return ParseStringEnum<TipNorma>(descriere);
        }

        /// <summary>
        /// A null or empty description returns default(T), which is the enum's zero value. Any
        /// other description is parsed case-insensitively by StringEnum and unboxed to T.
        /// </summary>
        static T ParseStringEnum<T>(string description)
        {
            return string.IsNullOrEmpty(description)
                       ? default(T)
                       : (T)(object)StringEnum.Parse(typeof(T), description, true, false);
        }

        internal static Cor GetCor(int id)
        {
            var cor = Nomenclatoare.GetCorById(id);

            if (cor == null)
            {
                return null;
            }

            var cod = cor.Cod;
            // This applies the same version gate as GetDomeniuActivitate, but uses the configured
            // COR version.
            if (string.IsNullOrEmpty(cod) || string.IsNullOrEmpty(cor.VersiuneNomenclator) || cor.VersiuneNomenclator.ToUpper() != Parameters.Default.VersiuneCOR.ToUpper())
            {
                return null;
            }

            int parsedCod = 0;
            // The COR code is stored as text; a non-numeric code returns null. The query matches
            // both the parsed code and the old record's Versiune.
            if (int.TryParse(cod, out parsedCod))
            {
                var session = NhConfiguration.CurrentSession();
                return session.Query<Cor>().Where(c => c.Cod == parsedCod && c.Versiune == cor.Versiune).FirstOrDefault();
            }

            return null;
        }

        internal static TemeiIncetare GetTemeiIncetare(int id)
        {
            return new TemeiIncetareMap().GetNewValue(id);
        }

        internal static TemeiReactivare GetTemeiReactivare(int id)
        {
            return new TemeiReactivareMap().GetNewValue(id);
        }
    }


}
