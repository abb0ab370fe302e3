using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for InformatiiAngajatorView.xaml
    /// </summary>
    public partial class InformatiiAngajatorView : UserControl
    {
        public InformatiiAngajatorView()
        {
            InitializeComponent();
        }
    }
}
