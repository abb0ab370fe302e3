/*
 * Logging contract for messages and exceptions, each optionally also shown in a message box.
 */
using System;

namespace Revisal.Entities {
    public interface IApplication {
        void Log(string message);
        void LogWithMessageBox(string message);
        void LogError(Exception ex);
        void LogErrorWithMessageBox(Exception ex);
    }
}
