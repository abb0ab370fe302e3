/*
 * Code-behind for a WPF UserControl; the constructor loads its XAML, which may use Telerik
 * controls given the imported namespace.
 */
using System.Windows;
using System.Windows.Controls;
using Draverix.Revisal.Common;
using Draverix.Revisal.Business;
using Telerik.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractTipView.xaml
    /// </summary>
    public partial class ContractTipView : UserControl
    {
        public ContractTipView()
        {
            // Loads the paired markup; named elements are null until it runs.
            InitializeComponent();
        }

    }
}
