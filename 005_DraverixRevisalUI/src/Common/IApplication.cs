/*
 * Logging contract, with variants that also show a message box.
 */
using System;

namespace Draverix.Revisal.UI.Common
{
    public interface IApplication
    {
        void Log(string message);
        void LogWithMessageBox(string message);
        void LogError(Exception ex);
        void LogErrorWithMessageBox(Exception ex);
    }
}
