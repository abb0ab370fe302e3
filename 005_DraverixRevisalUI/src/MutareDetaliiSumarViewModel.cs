/*
 * Summary page for contract move details. Its paragraph title and date label are built from the
 * entity's move type, written in lower case.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IMutareDetaliiSumarViewModel))]
    public class MutareDetaliiSumarViewModel : Common.EntityScreen<global::Revisal.Entities.ContractMutareDetalii>, IMutareDetaliiSumarViewModel
    {
        public MutareDetaliiSumarViewModel()
        {
            DisplayName = "Sumar";
        }

        /// <summary>
        /// Computed on each read, so Entity must be set before the view binds to it or the access
        /// throws.
        /// </summary>
        public string ParagraphTitle
        {
            get
            {
                return string.Format("Informatii {0}", Entity.TipMutare.ToStringLower());
            }
        }

        public string LabelDataMutare
        {
            get
            {
                // Uses the same lower-case type text as the title, after the word "Data".
                return string.Format("Data {0}", Entity.TipMutare.ToStringLower());
            }
        }
    }
}
