using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for CorView.xaml
    /// </summary>
    public partial class CorView : UserControl
    {
        public CorView()
        {
            InitializeComponent();
        }
    }
}
