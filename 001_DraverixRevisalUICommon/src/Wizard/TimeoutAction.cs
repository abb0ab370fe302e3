/*
 * Runs an action once, after a delay, on a dispatcher timer, unless Cancel is called first.
 */
using System;
using System.Windows.Threading;

namespace Draverix.Revisal.UI.Common.Wizard
{
    public class TimeoutAction
    {
        DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Static and replaceable; read each time the single-argument constructor runs.
        /// </summary>
        public static System.Func<TimeSpan> DefaultTimeoutBeforeActionFires =
            () => new TimeSpan(0, 0, 10); // 0 hours, 0 minutes, 10 seconds

        public void Cancel()
        {
            timer.Stop();
        }

        public TimeoutAction(Action action) : this(action, DefaultTimeoutBeforeActionFires.Invoke())
        {
        }

        public TimeoutAction(Action action, TimeSpan timeoutBeforeActionFires)
        {
            timer = new DispatcherTimer();
            timer.Interval = timeoutBeforeActionFires;

            timer.Tick += (sender, e) =>
            {
                // Stopped before the action runs, so the action fires only once.
                timer.Stop();
                action();
            };
            // The countdown starts at construction.
            timer.Start();
        }
    }
}
