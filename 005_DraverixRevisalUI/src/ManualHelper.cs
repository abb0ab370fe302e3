/*
 * Opens the user manual's compiled help file through a new process and reports any failure to
 * start it through IApplication.
 */
namespace Draverix.Revisal.UI
{
	using System.Diagnostics;
	using System.ComponentModel.Composition;
	using Microsoft.VisualBasic.FileIO;
	using Draverix.Revisal.UI.Common;
	using global::Revisal.Entities;

	[Export(typeof(IManualHelper))]
	public class ManualHelper : IManualHelper
	{
		[Import]
		public IApplication Application { get; set; }

		public void ShowHelp()
		{
			try
			{
				// The file name is relative, and the working directory is set to the application's
				// base directory.
				using (var process = new Process()
				{
					StartInfo = new ProcessStartInfo
					{
						FileName = "Manual de utilizare" + @"\" + "Revisal.chm",
						WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory
					}
				})
				{
					// Disposing the Process object afterwards releases only its handle and does
					// not close the launched program.
					process.Start();
				}
			}
			catch (System.Exception ex)
			{
				// Any failure, such as a missing file, is logged and shown to the user instead of
				// propagating.
				Application.LogErrorWithMessageBox(ex);
			}
		}
	}

	public interface IManualHelper
	{
		void ShowHelp();
	}
}
