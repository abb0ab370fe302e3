/*
 * Code-behind for a WPF UserControl that gets its visual content from XAML at construction.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for DataConsemnareMasterView.xaml
    /// </summary>
    public partial class DataConsemnareMasterView : UserControl
    {
        public DataConsemnareMasterView()
        {
            // Parses the markup into child elements before the control is shown.
            InitializeComponent();
        }

    }
}
