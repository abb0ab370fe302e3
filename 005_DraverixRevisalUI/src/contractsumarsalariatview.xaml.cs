/*
 * Code-behind for the employee contract summary view; the constructor loads its XAML markup.
 */
using System.ComponentModel.Composition;
using System.Xaml;

namespace Draverix.Revisal.UI
{
	public partial class ContractSumarSalariatView
	{
	    public ContractSumarSalariatView()
	    {
	        InitializeComponent();
	    }

	
	}
}
