using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SalariatIstoricView.xaml
    /// </summary>
    public partial class SalariatIstoricView : UserControl
    {
        public SalariatIstoricView()
        {
            InitializeComponent();
        }
    }
}
