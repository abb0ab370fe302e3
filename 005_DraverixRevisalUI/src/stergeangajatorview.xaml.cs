using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for StergeAngajatorView.xaml
    /// </summary>
    public partial class StergeAngajatorView : UserControl
    {
        public StergeAngajatorView()
        {
            InitializeComponent();
        }
    }
}
