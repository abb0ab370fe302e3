using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SalariatSumarView.xaml
    /// </summary>
    public partial class SalariatSumarView : UserControl
    {
        public SalariatSumarView()
        {
            InitializeComponent();
        }
    }
}
