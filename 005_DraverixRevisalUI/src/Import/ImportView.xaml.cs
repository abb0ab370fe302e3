/*
 * Code-behind for a WPF window; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows;
using Draverix.Revisal.UI.Import.ViewModels;

namespace Draverix.Revisal.UI.Import
{
    public partial class ImportView : Window
    {
        #region Constructor
        public ImportView()
        {
            InitializeComponent();
        }
        #endregion


    }
}
