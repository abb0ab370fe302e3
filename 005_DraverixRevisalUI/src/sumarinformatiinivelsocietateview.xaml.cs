/*
 * Loads a WPF user control from XAML at construction; all of its layout is declared in markup.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SumarInformatiiNivelSocietateView.xaml
    /// </summary>
    public partial class SumarInformatiiNivelSocietateView : UserControl
    {
        public SumarInformatiiNivelSocietateView()
        {
            InitializeComponent();
        }
    }
}
