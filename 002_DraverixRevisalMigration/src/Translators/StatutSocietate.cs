/*
 * Two status values, each paired with a text label through a StringValue attribute.
 */
using Revisal.Entities;

namespace Draverix.Revisal.Migration.Translators
{
    public enum StatutSocietate
    {
        [StringValue("Persoana Juridica")]
        PersoanaJuridica,
        [StringValue("Persoana Fizica")]
        PersoanaFizica
    }
}
