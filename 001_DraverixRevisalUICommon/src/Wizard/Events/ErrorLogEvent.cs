/*
 * Log event carrying an exception and using its message as the log text; a null error throws on
 * construction.
 */
using System;
using Caliburn.PresentationFramework;

namespace Draverix.Revisal.UI.Common.Wizard.Events
{
	public class ErrorLogEvent : LogEvent
	{
		public Exception Error
		{
			get;
			set;
		}

		public ErrorLogEvent(Exception error)
			: base(error.Message)
		{
			this.Error = error;
		}

	}

}
