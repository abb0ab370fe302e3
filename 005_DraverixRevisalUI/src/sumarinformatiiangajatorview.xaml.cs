/*
 * Constructs a WPF user control whose whole content comes from its XAML markup, loaded once in the
 * constructor.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SumarInformatiiAngajatorView.xaml
    /// </summary>
    public partial class SumarInformatiiAngajatorView : UserControl
    {
        public SumarInformatiiAngajatorView()
        {
            InitializeComponent();
        }
    }
}
