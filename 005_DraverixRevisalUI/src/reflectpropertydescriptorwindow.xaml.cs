using System.Windows;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Debug window opened by MainViewModel.ReflectPropertyDescriptor.
    /// </summary>
    public partial class ReflectPropertyDescriptorWindow : Window
    {
        public ReflectPropertyDescriptorWindow()
        {
            InitializeComponent();
        }
    }
}
