/*
 * Translates employer rows, current or historical, into employer detail entities. It looks up the
 * company status, then fills either a legal-person or a natural-person object through the
 * nomenclature lookups. Instances come from NhConfiguration.Get rather than direct construction.
 * Unlike DetaliiAngajatorFactory, it throws InvalidDataException for a status that is neither
 * kind. It returns null only when no status row matches the id.
 */
using System.IO;
using Revisal.Entities;

namespace Draverix.Revisal.Migration.Translators
{
    public class DetaliiAngajatorTranslator
    {
        /// <summary>
        /// A missing status row gives null, and a status other than the two handled kinds throws
        /// InvalidDataException.
        /// </summary>
        public DetaliiAngajator Translate(Revisal206.TblAngajatoriRow angajatoriRow)
        {

            var statuSocietatea = GetStatutSocietate(angajatoriRow.StareSocietateID);

            if (!statuSocietatea.HasValue)
                return null;

            switch (statuSocietatea)
            {
                case StatutSocietate.PersoanaJuridica:
                    return TranslateDetaliiAngajatorPersoanaJuridica(angajatoriRow);
                case StatutSocietate.PersoanaFizica:
                    return TranslateDetaliiAngajatorPersoanaFizica(angajatoriRow);
            }

            throw new InvalidDataException("StareSocietateID invalid");
        }

        /// <summary>
        /// Follows the same rule for history rows: null for a missing status row, an exception for
        /// an unhandled status.
        /// </summary>
        public DetaliiAngajator Translate(Revisal206.TblAngajatoriHistoryRow angajatorHistoryRow)
        {
            var statutSocietate = GetStatutSocietate(angajatorHistoryRow.StareSocietateID);

            if (!statutSocietate.HasValue)
                return null;

            switch (statutSocietate)
            {
                case StatutSocietate.PersoanaJuridica:
                    return TranslateDetaliiAngajatorPersoanaJuridica(angajatorHistoryRow);
                case StatutSocietate.PersoanaFizica:
                    return TranslateDetaliiAngajatorPersoanaFizica(angajatorHistoryRow);
            }

            throw new InvalidDataException("StatutSocietateId invalid");
        }

        /// <summary>
        /// The status id is resolved to its row first, and that row's name text is what gets parsed
        /// into the enum. A missing row yields null instead of an exception.
        /// </summary>
        public static StatutSocietate? GetStatutSocietate(int stareSocietateId)
        {
            var stareSocietate = Revisal206DataService.FindStareSocietateById(stareSocietateId);

            if (stareSocietate == null)
                return null;

            return (StatutSocietate)StringEnum.Parse(typeof(StatutSocietate), stareSocietate.StareSocietateDenumire, true);
        }

        #region Private methods

        private static DetaliiAngajatorPersoanaJuridica TranslateDetaliiAngajatorPersoanaJuridica(Revisal206.TblAngajatoriRow angajatoriRow)
        {
            // The instance is obtained from NhConfiguration.Get and then filled field by field.
            var daPJ = NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>();

            daPJ.Nume = angajatoriRow.AngajatorDenumire;
            daPJ.DomeniuActivitate = NomenclatoareV5.GetDomeniuActivitate(angajatoriRow.DomeniuActivitateID);
            daPJ.FormaJuridicaPJ = NomenclatoareV5.GetFormaJuridicaPJ(angajatoriRow.FormaJuridicaID);
            daPJ.FormaOrganizarePJ = NomenclatoareV5.GetFormaOrganizarePJ(angajatoriRow.FormaOrganizareID);
            daPJ.FormaProprietate = NomenclatoareV5.GetFormaProprietate(angajatoriRow.FormaProprietateID);
            // The CIF is used only when the CUI is null.
            daPJ.Cui = angajatoriRow.AngajatorCUI ?? angajatoriRow.AngajatorCIF;
            daPJ.NivelInfiintare = NomenclatoareV5.GetNivelInfiintare(angajatoriRow.TipSocietateID);
            // Empty parent CUI and parent name become null, while non-empty values are kept as
            // they are.
            daPJ.CuiParinte = angajatoriRow.AngajatorCUIParinte.NullIfEmpty();
            daPJ.NumeParinte = angajatoriRow.AngajatorDenumireParinte.NullIfEmpty();

            return daPJ;
        }

        private static DetaliiAngajatorPersoanaFizica TranslateDetaliiAngajatorPersoanaFizica(
            Revisal206.TblAngajatoriRow angajatoriRow)
        {
            var daPF = NhConfiguration.Get<DetaliiAngajatorPersoanaFizica>();

            daPF.Nume = angajatoriRow.AngajatorDenumire;
            daPF.DomeniuActivitate = NomenclatoareV5.GetDomeniuActivitate(angajatoriRow.DomeniuActivitateID);
            daPF.ActIdentitatePF = daPF.GetActIdentitatePF();
            daPF.Cnp = angajatoriRow.AngajatorCUI ?? angajatoriRow.AngajatorCIF;
            daPF.FormaJuridicaPF = NomenclatoareV5.GetFormaJuridicaPF(angajatoriRow.FormaJuridicaID);
            daPF.FormaOrganizarePF = NomenclatoareV5.GetFormaOrganizarePf(angajatoriRow.FormaOrganizareID);
            // Nationality is filled only for natural persons, and the legal-person translation
            // sets no such field.
            daPF.Nationalitate = NomenclatoareV5.GetNationalitate(angajatoriRow.NationalitateID);

            return daPF;
        }

        private static DetaliiAngajatorPersoanaJuridica TranslateDetaliiAngajatorPersoanaJuridica(
            Revisal206.TblAngajatoriHistoryRow angajatoriRow)
        {
            var daPJ = NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>();

            daPJ.Nume = angajatoriRow.AngajatorDenumire;
            daPJ.DomeniuActivitate = NomenclatoareV5.GetDomeniuActivitate(angajatoriRow.DomeniuActivitateID);
            daPJ.FormaJuridicaPJ = NomenclatoareV5.GetFormaJuridicaPJ(angajatoriRow.FormaJuridicaID);
            daPJ.FormaOrganizarePJ = NomenclatoareV5.GetFormaOrganizarePJ(angajatoriRow.FormaOrganizareID);
            daPJ.FormaProprietate = NomenclatoareV5.GetFormaProprietate(angajatoriRow.FormaProprietateID);
            // The history version has no CIF fallback, and it copies the parent CUI and name below
            // without turning empty strings into null.
            daPJ.Cui = angajatoriRow.AngajatorCUI;
            daPJ.NivelInfiintare = NomenclatoareV5.GetNivelInfiintare(angajatoriRow.TipSocietateID);
            daPJ.CuiParinte = angajatoriRow.AngajatorCUIParinte;
            daPJ.NumeParinte = angajatoriRow.AngajatorDenumireParinte;

            return daPJ;
        }

        private static DetaliiAngajatorPersoanaFizica TranslateDetaliiAngajatorPersoanaFizica(
            Revisal206.TblAngajatoriHistoryRow angajatoriRow)
        {
            var daPF = NhConfiguration.Get<DetaliiAngajatorPersoanaFizica>();

            daPF.Nume = angajatoriRow.AngajatorDenumire;
            daPF.DomeniuActivitate = NomenclatoareV5.GetDomeniuActivitate(angajatoriRow.DomeniuActivitateID);
            daPF.ActIdentitatePF = daPF.GetActIdentitatePF();
            // The history version takes the CNP from the CUI alone, with no CIF fallback.
            daPF.Cnp = angajatoriRow.AngajatorCUI;
            daPF.FormaJuridicaPF = NomenclatoareV5.GetFormaJuridicaPF(angajatoriRow.FormaJuridicaID);
            daPF.FormaOrganizarePF = NomenclatoareV5.GetFormaOrganizarePf(angajatoriRow.FormaOrganizareID);
            daPF.Nationalitate = NomenclatoareV5.GetNationalitate(angajatoriRow.NationalitateID);

            return daPF;
        }

        #endregion
    }
}
