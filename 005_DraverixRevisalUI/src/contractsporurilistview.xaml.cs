/*
 * Code-behind for the contract bonuses list view; the constructor loads its XAML.
 */
namespace Draverix.Revisal.UI
{
	public partial class ContractSporuriListView
	{
	    public ContractSporuriListView()
	    {
	        InitializeComponent();
	    }


  
	}
}
