using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for AlegeAngajatorView.xaml
    /// </summary>
    public partial class AlegeAngajatorView : UserControl
    {
        public AlegeAngajatorView()
        {
            InitializeComponent();
        }
    }
}
