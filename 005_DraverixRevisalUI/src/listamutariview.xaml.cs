/*
 * Code-behind for a WPF UserControl whose constructor just loads the layout and bindings from its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Draverix.Revisal.Business;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ListaMutariView.xaml
    /// </summary>
    public partial class ListaMutariView : UserControl
    {
        public ListaMutariView()
        {
            // Must run before any code touches elements named in the markup.
            InitializeComponent();
        }

    }
}
