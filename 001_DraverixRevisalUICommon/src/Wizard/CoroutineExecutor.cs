/*
 * Caliburn result that runs a sequence of other results one after another by wrapping them in a
 * SequentialResult. An error from the sequence is rethrown from the completion handler. Otherwise,
 * completion is passed on with the sequence's own sender and args.
 */
using System.Collections.Generic;
using Caliburn.PresentationFramework.RoutedMessaging;
using System;

namespace Draverix.Revisal.UI.Common.Wizard
{
    public class CoroutineExecutor : IResult
    {
        public event EventHandler<ResultCompletionEventArgs>
            Completed = delegate { };

        // The results of our execution
        readonly IEnumerable<IResult> actionResults;

        public void Execute(ResultExecutionContext context)
        {
            // A new enumerator is made on each Execute. With the IEnumerable constructor, the
            // sequence is read at this point and not at construction.
            SequentialResult actionResults = new SequentialResult(this.actionResults.GetEnumerator());
            actionResults.Completed += (sender, e) =>
            {
                if (e.Error != null)
                    throw e.Error;

                Completed(sender, e);
            };

            actionResults.Execute(context);
        }

        public CoroutineExecutor(IResult actionResult)
            : this(new List<IResult> { actionResult })
        { }

        public CoroutineExecutor(params IResult[] actionResults)
            : this(new List<IResult>(actionResults))
        { }

        public CoroutineExecutor(IEnumerable<IResult> actionResults)
        {
            this.actionResults = actionResults;
        }
    }
}
