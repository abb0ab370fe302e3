namespace Draverix.Revisal.UI
{
	/// <summary>
	/// Interaction logic for InformatiiPersoanaFizicaView.xaml
	/// </summary>
	public partial class InformatiiPersoanaFizicaView
	{
	    public InformatiiPersoanaFizicaView()
	    {
	        InitializeComponent();
	    }

		
	}
}
