using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for AngajatorCurentView.xaml
    /// </summary>
    public partial class AngajatorCurentView : UserControl
    {
        public AngajatorCurentView()
        {
            InitializeComponent();
        }
    }
}
