using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ValidareRegistruView.xaml
    /// </summary>
    public partial class ValidareRegistruView : UserControl
    {
        public ValidareRegistruView()
        {
            InitializeComponent();
        }


    }
}
