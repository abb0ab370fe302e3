/*
 * Code-behind for the question dialog view; the constructor loads its XAML markup.
 */
using System.Windows;

namespace Caliburn.ShellFramework.Questions
{
	public partial class QuestionDialogView
	{
		public QuestionDialogView()
		{
			InitializeComponent();
		}
	}
}
