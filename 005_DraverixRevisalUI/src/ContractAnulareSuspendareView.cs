/*
 * Code-behind for the contract suspension-cancel view; the constructor only loads its XAML.
 */
using System.Windows;

namespace Draverix.Revisal.UI
{
    public partial class ContractAnulareSuspendareView
    {
        public ContractAnulareSuspendareView()
        {
            InitializeComponent();
        }
    }
}
