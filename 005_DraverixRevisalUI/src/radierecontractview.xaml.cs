/*
 * Code-behind for the contract deletion view; the constructor only loads its XAML markup.
 */
namespace Draverix.Revisal.UI
{
    public partial class RadiereContractView
    {
        public RadiereContractView()
        {
            InitializeComponent();
        }

      

      
    }
}
