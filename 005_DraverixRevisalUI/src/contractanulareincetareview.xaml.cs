namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractAnulareIncetareView.xaml
    /// </summary>
    public partial class ContractAnulareIncetareView  
    {
        public ContractAnulareIncetareView()
        {
            InitializeComponent();
        }

      
    }
}
