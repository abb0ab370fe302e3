/*
 * Code-behind for the employer history list view; the constructor loads its XAML.
 */
namespace Draverix.Revisal.UI
{
    public partial class AngajatorIstoricListView
    {
        public AngajatorIstoricListView()
        {
            InitializeComponent();
        }

      
    }
}
