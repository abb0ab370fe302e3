/*
 * Constructs a WPF user control that carries no logic of its own beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for InformatiiNivelSocietateView.xaml
    /// </summary>
    public partial class InformatiiNivelSocietateView : UserControl
    {
        public InformatiiNivelSocietateView()
        {
            InitializeComponent();
        }
    }
}
