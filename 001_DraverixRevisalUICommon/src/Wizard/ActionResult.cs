/*
 * Caliburn result that runs a supplied action, passing itself; Execute never raises Completed, so
 * the action must call SetComplete to finish the result.
 */
using System;
using Caliburn.PresentationFramework.RoutedMessaging;

namespace Draverix.Revisal.UI.Common.Wizard
{
	public class ActionResult : IResult
	{
		private Action<ActionResult> actionToPerform;

		public event EventHandler<ResultCompletionEventArgs> Completed = delegate {};

		public void SetComplete(object sender)
		{
			if (this.Completed != null)
				this.Completed(this, new ResultCompletionEventArgs() { Error = null, WasCancelled = false });
		}

		public ActionResult(Action<ActionResult> actionToPerform)
		{
			this.actionToPerform = actionToPerform;
		}

		public void Execute(ResultExecutionContext context)
		{
			this.actionToPerform(this);
		}
	}
}
