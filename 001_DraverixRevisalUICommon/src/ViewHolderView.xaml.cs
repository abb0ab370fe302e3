using System.Windows;
using System.Windows.Controls;
using Caliburn.PresentationFramework;
using Telerik.Windows.Controls;
using System.Linq.Expressions;

namespace Draverix.Revisal.UI.Common
{
	/// <summary>
	/// Interaction logic for ViewHolderView.xaml
	/// </summary>
	public partial class ViewHolderView : UserControl
	{

		#region Initialize
		/// <summary>
		/// Initializes a new instance of the <see cref="ViewHolderView"/> class.
		/// </summary>
		public ViewHolderView()
		{
			this.InitializeComponent();
		}
		#endregion

	}
}
