using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SporDetaliuView.xaml
    /// </summary>
    public partial class SporDetaliuView : UserControl
    {
        public SporDetaliuView()
        {
            InitializeComponent();
        }
    }
}
