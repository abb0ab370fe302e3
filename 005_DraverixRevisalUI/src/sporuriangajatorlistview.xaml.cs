/*
 * Creates a WPF user control by loading its XAML markup; the code-behind holds no further
 * behavior.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SporuriAngajatorListView.xaml
    /// </summary>
    public partial class SporuriAngajatorListView : UserControl
    {
        public SporuriAngajatorListView()
        {
            InitializeComponent();
        }
    }
}
