using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SporSalariuView.xaml
    /// </summary>
    public partial class SporSalariuView : UserControl
    {
        public SporSalariuView()
        {
            InitializeComponent();
        }
    }
}
