/*
 * Code-behind for the contracts list view; the constructor only loads its XAML markup.
 */
namespace Draverix.Revisal.UI
{
    public partial class ContracteListView
    {
        public ContracteListView()
        {
            InitializeComponent();
        }

       
    }
}
