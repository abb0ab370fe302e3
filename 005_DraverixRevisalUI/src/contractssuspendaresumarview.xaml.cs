/*
 * Code-behind for the contract suspension summary view. Its constructor only calls
 * InitializeComponent, which loads the XAML markup of the view.
 */
using System.ComponentModel.Composition;
using System.Xaml;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractSuspendareSumarView.xaml
    /// </summary>
    public partial class ContractSuspendareSumarView
    {
        public ContractSuspendareSumarView()
        {
            InitializeComponent();
        }
    }
}
