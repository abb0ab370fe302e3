// Stand-in for uNhAddIns.Adapters: the validation message that validation returns to callers.
namespace uNhAddIns.Adapters
{
    public interface IInvalidValueInfo
    {
        string Message { get; }
        /// <summary>The instance the message is about.</summary>
        object Entity { get; }
        string PropertyName { get; }
    }

    public class InvalidValueInfo : IInvalidValueInfo
    {
        public string Message { get; set; }
        public object Entity { get; set; }
        public string PropertyName { get; set; }
    }
}
