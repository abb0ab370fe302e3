/*
 * Enums whose members each carry a StringValue attribute with display text, so code reading the
 * attribute can show that text instead of the member name.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Se foloseste pentru a afisa anumite text-uri in Combo-uri (de exemplu)
    /// </summary>
    public enum TipAdresa
    {
        [StringValue("Adresa")]
        AdresaPersoanaJuridica,

        [StringValue("Adresa/Domiciliu")]
        AdresaPersoanaFizica
    }

    public enum TipPersoana
    {
        [StringValue("Persoana juridica")]
        Juridica,

        [StringValue("Persoana fizica")]
        Fizica
    }

    /// <summary>
    /// Result type of ISettings.CheckUpdate. No values are assigned explicitly, so the members run
    /// from 0 for VersiuneActualizata to 3 for Eroare.
    /// </summary>
    public enum UrlResponse
    {
        [StringValue("Versiune actualizata")]
        VersiuneActualizata,

        [StringValue("Versiune veche")]
        VersiuneVeche,

        [StringValue("Check for new version")]
        CheckForNewVersion,

        [StringValue("Eroare")]
        Eroare
    }
}
