/*
 * Creates a WPF user control with no code-behind logic; its constructor only loads the XAML
 * markup.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SumarInformatiiPersoanaFizicaView.xaml
    /// </summary>
    public partial class SumarInformatiiPersoanaFizicaView : UserControl
    {
        public SumarInformatiiPersoanaFizicaView()
        {
            InitializeComponent();
        }
    }
}
