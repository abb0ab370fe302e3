/*
 * Loads a WPF user control's XAML markup in its constructor; the class adds no logic beyond that.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for RadiereSalariatMasterView.xaml
    /// </summary>
    public partial class RadiereSalariatMasterView : UserControl
    {
        public RadiereSalariatMasterView()
        {
            InitializeComponent();
        }
    }
}
