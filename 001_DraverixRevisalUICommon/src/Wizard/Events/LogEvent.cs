/*
 * Log messages modelled as event objects; an event's ToString yields its Message, which
 * InfoLogEvent sets through the base constructor.
 */
namespace Draverix.Revisal.UI.Common.Wizard.Events
{
    public abstract class LogEvent
    {
        public LogEvent(string msg)
        {
            this.Message = msg;
        }

        public string Message { get; set; }

        public override string ToString()
        {
            return Message;
        }
    }

    public class InfoLogEvent : LogEvent
    {
        public InfoLogEvent(string msg) : base(msg) { }
    }
}
