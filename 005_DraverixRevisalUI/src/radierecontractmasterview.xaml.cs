/*
 * Creates a WPF user control whose constructor just loads its XAML markup; no other behavior lives
 * here.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for RadiereContractMasterView.xaml
    /// </summary>
    public partial class RadiereContractMasterView : UserControl
    {
        public RadiereContractMasterView()
        {
            InitializeComponent();
        }
    }
}
