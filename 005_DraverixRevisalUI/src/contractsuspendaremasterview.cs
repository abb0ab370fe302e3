namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractSuspendareMasterView.xaml
    /// </summary>
    public partial class ContractSuspendareMasterView
    {
        public ContractSuspendareMasterView()
        {
            InitializeComponent();
        }
    }
}
