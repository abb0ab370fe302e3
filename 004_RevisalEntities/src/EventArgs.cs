/*
 * Event arguments carrying one value of any type in Data.
 */
namespace Revisal.Entities
{
	public class EventArgs<T> : System.EventArgs
	{
		public EventArgs(T data)
		{
			Data = data;
		}

		public T Data { get; set; }
	}
}
