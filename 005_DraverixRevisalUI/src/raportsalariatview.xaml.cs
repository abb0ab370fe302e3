using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for RaportSalariatView.xaml
    /// </summary>
    public partial class RaportSalariatView : UserControl
    {
        public RaportSalariatView()
        {
            InitializeComponent();
        }
    }
}
