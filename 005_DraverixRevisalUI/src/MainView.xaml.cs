using System.Windows;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for MainView.xaml: the shell window of MainViewModel.
    /// </summary>
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
