/*
 * Code-behind for a WPF UserControl; instantiating it loads the companion XAML into a live element
 * tree.
 */
using System.Windows;
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SalariatIdentificareView.xaml
    /// </summary>
    public partial class SalariatIdentificareView : UserControl
    {
        public SalariatIdentificareView()
        {
            // Without this step none of the markup-declared elements or bindings exist.
            InitializeComponent();
        }

    }
}
