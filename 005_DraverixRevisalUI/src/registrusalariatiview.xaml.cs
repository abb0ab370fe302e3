using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for RegistruSalariatiView.xaml
    /// </summary>
    public partial class RegistruSalariatiView : UserControl
    {
        public RegistruSalariatiView()
        {
            InitializeComponent();
        }
    }
}
