using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SporSumarView.xaml
    /// </summary>
    public partial class SporSumarView : UserControl
    {
        public SporSumarView()
        {
            InitializeComponent();
        }
    }
}
