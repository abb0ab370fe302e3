using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for CorUpdateView.xaml
    /// </summary>
    public partial class CorUpdateView : UserControl
    {
        /// <summary>
        /// This is an empty view with no content of its own.
        /// </summary>
        public CorUpdateView()
        {
            InitializeComponent();
        }
    }
}
