using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for AnulareMutareMasterView.xaml
    /// </summary>
    public partial class AnulareMutareMasterView : UserControl
    {
        public AnulareMutareMasterView()
        {
            InitializeComponent();
        }
    }
}
