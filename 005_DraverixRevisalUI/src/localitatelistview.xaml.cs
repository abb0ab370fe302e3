namespace Draverix.Revisal.UI
{
	/// <summary>
	/// Interaction logic for LocalitateListView.xaml
	/// </summary>
	public partial class LocalitateListView
	{
	    public LocalitateListView()
	    {
	        InitializeComponent();
	    }

		
    }
}
