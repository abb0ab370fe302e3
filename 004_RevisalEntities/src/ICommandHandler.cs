/*
 * Executes one command type, returning the result type that command declares.
 */
namespace Revisal.Entities
{
    public interface ICommandHandler<in TCommand, out TResult>
        where TCommand : ICommand<TResult>
    {
        TResult Execute(TCommand command);
    }
}
