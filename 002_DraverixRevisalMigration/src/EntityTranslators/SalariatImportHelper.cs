/*
 * Converts an employee source row into a Salariat entity, accepting only an AutoMappedSalariat
 * whose source row is a TblAngajatiRow and returning null for anything else, with the conversion
 * time written to Trace. Text fields pass through MaxLenght with a 255 limit, and ids are resolved
 * through NomenclatoareV5.
 */
using System.Diagnostics;
using Revisal.Entities;
using static Draverix.Revisal.Migration.Revisal206;

namespace Draverix.Revisal.Migration.EntityTranslators
{
    public class SalariatImportHelper : IEntityTranslator
    {
        public AuditableEntity TranslateEntity(AutoMappedAuditableEntity entity)
        {
            if (entity.SourceRow as TblAngajatiRow != null && entity as AutoMappedSalariat != null)
            {
                var sw = new Stopwatch();
                sw.Start();
                var result = Translate(entity.SourceRow as TblAngajatiRow);
                sw.Stop();
                Trace.WriteLine(string.Format("-------------------{0} for {1}", sw.ElapsedMilliseconds, entity.EntityName));
                return result;
            }
            return null;
        }

        public Salariat Translate(TblAngajatiRow toBeTranslated)
        {
            Salariat salariat = NhConfiguration.Get<Salariat>();

            // NumarItm is always set to a single space and is never copied from the row.
            salariat.NumarItm = " ";
            salariat.Adresa = toBeTranslated.AngajatAdresa.MaxLenght(255);
            salariat.Cnp = toBeTranslated.AngajatCNP;
            salariat.Localitate = NomenclatoareV5.GetLocalitate(toBeTranslated.LocalitateID);
            salariat.Nationalitate = NomenclatoareV5.GetNationalitate(toBeTranslated.NationalitateID);
            // The null check guards the Cetatenie read; only this one Cetatenie value clears
            // DetaliiSalariatStrain, and any other leaves it as NhConfiguration.Get returned it.
            if (salariat.Nationalitate != null && salariat.Nationalitate.Cetatenie == Cetatenie.RomaniaNejudinat)
            {
                salariat.DetaliiSalariatStrain = null;
            }
            salariat.Nume = toBeTranslated.AngajatNume.MaxLenght(255);
            salariat.Prenume = toBeTranslated.AngajatPrenume.MaxLenght(255);
            salariat.TipActIdentitate = NomenclatoareV5.GetTipActIdentitate(toBeTranslated.TipActIdentitateID);
            salariat.Mentiuni = toBeTranslated.AngajatMentiuni.MaxLenght(255);
            return salariat;
        }
    }
}
