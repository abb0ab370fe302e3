/*
 * Holds one COR nomenclature row and derives a numeric version from the middle segment of its
 * version text.
 */
using System;

namespace Draverix.Revisal.Migration.MappingEntities
{
    internal class Cor
    {
        public int Id { get; set; }
        public string Cod { get; set; }
        public string Denumire { get; set; }
        public string VersiuneNomenclator { get; set; }
        public int Versiune { 
            get
            {
                if (string.IsNullOrEmpty(VersiuneNomenclator.Trim())) return 0;

                // For "1.12.0" the split gives three parts and the result is 12. Any other part
                // count, or a middle part that is not an integer, gives 0.
                var parts = VersiuneNomenclator.Split('.');
                if (parts.Length != 3) return 0;

                int result;
                if (Int32.TryParse(parts[1], out result)) return result;

                return 0;
            } 
        }
    }
}
