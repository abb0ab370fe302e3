using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// The user retypes the CNP to confirm striking off the employee.
    /// </summary>
    [Export(typeof(IRadiereSalariatViewModel))]
    public class RadiereSalariatViewModel : EntityScreen<Salariat>, IRadiereSalariatViewModel
    {
        public RadiereSalariatViewModel()
        {
            DisplayName = "Radiere salariat";
        }

        public string Cnp { get; set; }

        public bool VerificatInformatiiRadiere()
        {
            return Entity.Cnp == Cnp;
        }
    }
}
