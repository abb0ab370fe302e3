/*
 * Lookup tables that turn old source codes (strings or ints) into new enum or int values. Each
 * subclass fills the map in its static constructor, and GetNewValue returns the mapped value or a
 * fallback, which is default(TNew) unless one is passed. TipTipOperatieModificareMap keeps its own
 * dictionary and overrides lookup so that its entries stay apart from TipTipOperatieCorectieMap's.
 */
using System.Collections.Generic;
using Revisal.Entities;

namespace Draverix.Revisal.Migration
{
    public class BaseMap<TNew, TOld>
    {
        /// <summary>
        /// A static field in a generic class exists once per closed type, so every subclass with
        /// the same type arguments shares one dictionary: the two TipOperatie maps share
        /// BaseMap&lt;TipOperatie,int&gt;, and CorMap, LocalitateMap and DomeniiActivitateMap share
        /// BaseMap&lt;int,int&gt;.
        /// </summary>
        public static Dictionary<TOld, TNew> MappedValues = new Dictionary<TOld, TNew>();

        public static void AddMap(TNew newValue, TOld oldValue)
        {
            // The first mapping for a key wins; a later AddMap with the same old key is ignored
            // and cannot overwrite it.
            if (!MappedValues.ContainsKey(oldValue))
            {
                MappedValues.Add(oldValue, newValue);
            }
        }

        public virtual TNew GetNewValue(TOld oldValue)
        {
            // For an enum TNew this is the enum's zero value, so an unmapped key such as 7 in
            // TipContractMap returns (TipContract)0.
            TNew invalid = default(TNew);
            return GetNewValue(oldValue, invalid);
        }

        public virtual TNew GetNewValue(TOld oldValue, TNew invalid)
        {
            if (MappedValues.ContainsKey(oldValue))
                return MappedValues[oldValue];
            return invalid;
        }
    }

    public class TipActualizareMap : BaseMap<TipActualizare, string>
    {
        static TipActualizareMap()
        {
            AddMap(TipActualizare.MODIFICARE, "M");
            AddMap(TipActualizare.CORECTIE, "C");
        }
    }

    public class TipContractMap : BaseMap<TipContract, int>
    {
        static TipContractMap()
        {
            AddMap(TipContract.DETERMINAT, 1);
            AddMap(TipContract.CUMULCONDSPECIALE, 2);
            AddMap(TipContract.CUMULCONDNORMALE, 3);
            AddMap(TipContract.NEDETERMINAT, 4);
        }
    }
    
    public class TemeiReactivareMap : BaseMap<TemeiReactivare, int>
    {
        static TemeiReactivareMap()
        {
            AddMap(TemeiReactivare.ART61SUSPENDARE, 1);
        }
    }

    public class TemeiIncetareMap : BaseMap<TemeiIncetare, int>
    {
        static TemeiIncetareMap()
        {
            // Keys are distinct but targets repeat: GetNewValue(43), GetNewValue(48) and
            // GetNewValue(53) all return REVISAL2_3G, and 27 returns the default value.
            AddMap(TemeiIncetare.LG23COD1REDUCERE, 28);
            AddMap(TemeiIncetare.LG23COD2REORGANIZARE, 29);
            AddMap(TemeiIncetare.LG23COD3ELIBERARE, 30);
            AddMap(TemeiIncetare.LG23COD4DISCIPLINA, 31);
            AddMap(TemeiIncetare.LG23COD5CALITATE, 32);
            AddMap(TemeiIncetare.LG23COD6ABSENTE, 33);
            AddMap(TemeiIncetare.LG23COD7INCAPACITATE, 34);
            AddMap(TemeiIncetare.LG23COD8INAPITATE, 35);
            AddMap(TemeiIncetare.LG23COD9CONDARB, 36);
            AddMap(TemeiIncetare.LG23COD10LIMITA, 37);
            AddMap(TemeiIncetare.LG23COD11DISPARUTA, 38);
            AddMap(TemeiIncetare.LG23COD12CONDFIZICE, 39);
            AddMap(TemeiIncetare.LG23COD13CONTRAINVATAT, 40);
            AddMap(TemeiIncetare.LG23COD14CONTFORCE, 41);
            AddMap(TemeiIncetare.LG23COD15TERMEN, 42);
            AddMap(TemeiIncetare.REVISAL2_3G, 43);
            AddMap(TemeiIncetare.LG23COD17SUSPENDARECP, 44);
            AddMap(TemeiIncetare.LG23COD18SUSPENDAREV, 45);
            AddMap(TemeiIncetare.LG23COD19EXPIRAREL, 46);
            AddMap(TemeiIncetare.LG23COD20ART79_1C, 47);
            AddMap(TemeiIncetare.REVISAL2_3G, 48);
            AddMap(TemeiIncetare.LG23COD20ART79_1C, 49);
            AddMap(TemeiIncetare.LG23COD23ART1, 50);
            AddMap(TemeiIncetare.LG23COD24ART2, 51);
            AddMap(TemeiIncetare.LG23COD25ART60F, 52);
            AddMap(TemeiIncetare.REVISAL2_3G, 53);
        }
    }

    public class NivelInfiintareMap : BaseMap<NivelInfiintare, int>
    {
        static NivelInfiintareMap()
        {
            AddMap(NivelInfiintare.TARA, 1);
            AddMap(NivelInfiintare.UTILIZATOR, 2);
            AddMap(NivelInfiintare.AUTORITATETERITORIALA, 3);
        }
    }

    public class CetatenieMap : BaseMap<Cetatenie, int>
    {
        static CetatenieMap()
        {
            AddMap(Cetatenie.CETALTACETALTACETDUBLA, 1);
            AddMap(Cetatenie.ROMANAROMANADUBLA, 2);
            AddMap(Cetatenie.ROMANACETALTACETDUBLA, 3);
        }
    }
    
    public class TipTipOperatieCorectieMap : BaseMap<TipOperatie, int>
    {
        static TipTipOperatieCorectieMap()
        {
            // Several old codes collapse onto one operation, for example 1, 3 and 5 all give
            // ANGAJARE.
            AddMap(TipOperatie.ANGAJARE, 1);
            AddMap(TipOperatie.MODIFICARECONTRACT, 2);
            AddMap(TipOperatie.ANGAJARE, 3);
            AddMap(TipOperatie.MODIFICAREDATEPERSONALE, 4);
            AddMap(TipOperatie.ANGAJARE, 5);
            AddMap(TipOperatie.MODIFICARECONTRACT, 6);
        }
    }

    public class TipTipOperatieModificareMap : BaseMap<TipOperatie, int>
    {
        /// <summary>
        /// A separate dictionary is needed because keys 1 to 6 would otherwise collide in the
        /// shared BaseMap&lt;TipOperatie,int&gt; dictionary, where whichever static constructor ran
        /// first would own them.
        /// </summary>
        private static readonly Dictionary<int, TipOperatie> ModificareValues = new Dictionary<int, TipOperatie>();

        /// <summary>
        /// Hides the base AddMap, so the static constructor below writes to ModificareValues and
        /// not to the shared dictionary.
        /// </summary>
        private static new void AddMap(TipOperatie newValue, int oldValue)
        {
            if (!ModificareValues.ContainsKey(oldValue))
                ModificareValues.Add(oldValue, newValue);
        }

        /// <summary>
        /// The one-argument base GetNewValue calls this virtual overload, so both lookup forms read
        /// ModificareValues.
        /// </summary>
        public override TipOperatie GetNewValue(int oldValue, TipOperatie invalid)
        {
            TipOperatie newValue;
            return ModificareValues.TryGetValue(oldValue, out newValue) ? newValue : invalid;
        }

        static TipTipOperatieModificareMap()
        {
            AddMap(TipOperatie.MODIFICARE, 1);
            AddMap(TipOperatie.MODIFICAREDATECONTRACT, 2);
            AddMap(TipOperatie.MODIFICARE, 3);
            AddMap(TipOperatie.MODIFICAREDATEPERSONALE, 4);
            AddMap(TipOperatie.MODIFICARE, 5);
            AddMap(TipOperatie.MODIFICAREDATECONTRACT, 6);
        }
    }

    public class TipActIdentitateMap : BaseMap<TipActIdentitate, int>
    {
        static TipActIdentitateMap()
        {
            AddMap(TipActIdentitate.BULETIN, 1);
            AddMap(TipActIdentitate.POLITIE, 2);
            AddMap(TipActIdentitate.VIZACERTDOMICILIU, 3);
            AddMap(TipActIdentitate.BULETINCARTIDENTITATE, 4);
        }
    }

    public class CorMap : BaseMap<int, int>
    {
        /// <summary>
        /// Adds no entries of its own; lookups read the BaseMap&lt;int,int&gt; dictionary shared
        /// with LocalitateMap and DomeniiActivitateMap, and an unmapped key returns 0.
        /// </summary>
        public override int GetNewValue(int oldValue)
        {
            return base.GetNewValue(oldValue);
        }
    }

    public class LocalitateMap : BaseMap<int, int>
    {
        /// <summary>
        /// Reads the same shared BaseMap&lt;int,int&gt; dictionary as CorMap.
        /// </summary>
        public override int GetNewValue(int oldValue)
        {
            return base.GetNewValue(oldValue);
        }
    }

    public class DomeniiActivitateMap : BaseMap<int, int>
    {
        /// <summary>
        /// Reads the same shared BaseMap&lt;int,int&gt; dictionary, returning 0 when a key is
        /// missing.
        /// </summary>
        public override int GetNewValue(int oldValue)
        {
            return base.GetNewValue(oldValue);
        }
    }
}
