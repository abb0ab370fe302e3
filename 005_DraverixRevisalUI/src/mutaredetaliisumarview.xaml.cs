/*
 * Code-behind for the transfer details summary view; the constructor loads its XAML.
 */
namespace Draverix.Revisal.UI
{
    public partial class MutareDetaliiSumarView
    {
        public MutareDetaliiSumarView()
        {
            InitializeComponent();
        }


    }
}
