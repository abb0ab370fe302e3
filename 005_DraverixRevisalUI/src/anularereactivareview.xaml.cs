using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for AnulareReactivareView.xaml
    /// </summary>
    public partial class AnulareReactivareView : UserControl
    {
        /// <summary>
        /// Keep this constructor public and parameterless so the framework can create the view.
        /// </summary>
        public AnulareReactivareView()
        {
            InitializeComponent();
        }
    }
}
