using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for RadiereSalariatView.xaml
    /// </summary>
    public partial class RadiereSalariatView : UserControl
    {
        public RadiereSalariatView()
        {
            InitializeComponent();
        }
    }
}
