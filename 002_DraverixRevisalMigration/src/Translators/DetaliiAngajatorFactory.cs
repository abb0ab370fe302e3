/*
 * Builds employer details from an employer row and never throws. The row's company status selects
 * a legal-person or natural-person object. It returns null when the status row is missing, when
 * the status is neither of the two kinds, or when any step throws. It uses plain object
 * construction and fills fewer fields than DetaliiAngajatorTranslator: it sets no activity domain,
 * no parent CUI or name, and no nationality.
 */
using Revisal.Entities;

namespace Draverix.Revisal.Migration.Translators
{
    class DetaliiAngajatorFactory
    {
        /// <summary>
        /// The status lookup sits inside the try, so failures while parsing the status are also
        /// turned into null.
        /// </summary>
        public static DetaliiAngajator SafeCreate(Revisal206.TblAngajatoriRow angajatoriRow)
        {
            try
            {
                var statuSocietatea = DetaliiAngajatorTranslator.GetStatutSocietate(angajatoriRow.StareSocietateID);

                if (!statuSocietatea.HasValue)
                    return null;

                // Any other enum value leaves the switch and reaches the null return below.
                switch (statuSocietatea)
                {
                    case StatutSocietate.PersoanaJuridica:
                        return CreatePersoanaJuridica(angajatoriRow);
                    case StatutSocietate.PersoanaFizica:
                        return CreatePersoanaFizica(angajatoriRow);
                }
            }
            catch
            {
                // The bare catch swallows every exception from the status lookup and the
                // nomenclature lookups alike, so a null result does not tell which step failed.
                return null;
            }

            return null;
        }

        private static DetaliiAngajatorPersoanaJuridica CreatePersoanaJuridica(Revisal206.TblAngajatoriRow angajatoriRow)
        {
            // The CUI falls back to the CIF only when the CUI is null, not when it is empty.
            var detaliiAngajatorPersoanaJuridica = new DetaliiAngajatorPersoanaJuridica
                                                       {
                                                           Nume = angajatoriRow.AngajatorDenumire,
                                                           FormaJuridicaPJ =
                                                               NomenclatoareV5.GetFormaJuridicaPJ(
                                                                   angajatoriRow.FormaJuridicaID),
                                                           FormaOrganizarePJ =
                                                               NomenclatoareV5.GetFormaOrganizarePJ(
                                                                   angajatoriRow.FormaOrganizareID),
                                                           FormaProprietate =
                                                               NomenclatoareV5.GetFormaProprietate(
                                                                   angajatoriRow.FormaProprietateID),
                                                           Cui = angajatoriRow.AngajatorCUI ?? angajatoriRow.AngajatorCIF,
                                                           NivelInfiintare =
                                                               NomenclatoareV5.GetNivelInfiintare(
                                                                   angajatoriRow.TipSocietateID)
                                                       };
            return detaliiAngajatorPersoanaJuridica;
        }



        private static DetaliiAngajatorPersoanaFizica CreatePersoanaFizica(Revisal206.TblAngajatoriRow angajatoriRow)
        {
            var detaliiAngajatorPersoanaFizica = new DetaliiAngajatorPersoanaFizica
                                                     {
                                                         Nume = angajatoriRow.AngajatorDenumire,
                                                     };
            // The identity document value comes from the object's own GetActIdentitatePF, called
            // after Nume has been assigned.
            detaliiAngajatorPersoanaFizica.ActIdentitatePF = detaliiAngajatorPersoanaFizica.GetActIdentitatePF();
            // Uses the same fallback: the CIF is used only when the CUI is null.
            detaliiAngajatorPersoanaFizica.Cnp = angajatoriRow.AngajatorCUI ?? angajatoriRow.AngajatorCIF;
            detaliiAngajatorPersoanaFizica.FormaJuridicaPF = NomenclatoareV5.GetFormaJuridicaPF(angajatoriRow.FormaJuridicaID);
            detaliiAngajatorPersoanaFizica.FormaOrganizarePF =
                NomenclatoareV5.GetFormaOrganizarePf(angajatoriRow.FormaOrganizareID);

            return detaliiAngajatorPersoanaFizica;
        }
    }
}
