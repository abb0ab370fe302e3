/*
 * Declares application-level operations: quitting, and logging messages or exceptions, optionally
 * also in a message box.
 */
using System;

namespace Draverix.Revisal.UI.Common
{
	public interface IApplication
	{
		void Quit();

		void Log(String message);

		void LogWithMessageBox(String message);

		void LogError(Exception ex);

		void LogErrorWithMessageBox(Exception ex);
	}
}
