/*
 * Exports through MEF a screen over a contract move-state entity. Its only added member builds the
 * Romanian cancellation warning shown to the user.
 */
using System.ComponentModel.Composition;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IAnulareMutareViewModel))]
    public class AnulareMutareViewModel : CorMasterEntityScreen<global::Revisal.Entities.ContractStareMutare>, IAnulareMutareViewModel
    {
        public string MesajAnulare
        {
            get
            {
                // The tail of DisplayName after its first seven characters is inserted into the
                // message, so DisplayName needs at least seven characters or Substring throws.
                return string.Format("Anularea se aplica asupra unei operatii efectuate eronat.\r\nCorespunzator, la angajatorul cesionar trebuie radiate manual contractul si salariatul respectiv, daca fisierul de {0} a fost deja preluat.",
                                     DisplayName.Substring(7));
            }
        }
    }
}
