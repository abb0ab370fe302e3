/*
 * Code-behind for the employer summary master view; the constructor loads its XAML.
 */
namespace Draverix.Revisal.UI
{
	public partial class SumarAngajatorMasterView
	{
	    public SumarAngajatorMasterView()
	    {
	        InitializeComponent();
	    }

		
	}
}
