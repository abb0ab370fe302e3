namespace Revisal.Entities
{
	public interface ICommand<TResult> { }

	/// <summary>
	/// A command without result.
	/// </summary>
	public interface ICommand : ICommand<NoResult> { }

	public interface IQuery<TResult> { }
}
