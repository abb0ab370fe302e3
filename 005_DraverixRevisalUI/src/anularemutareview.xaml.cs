using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for AnulareMutareView.xaml
    /// </summary>
    public partial class AnulareMutareView : UserControl
    {
        public AnulareMutareView()
        {
            InitializeComponent();
        }
    }
}
