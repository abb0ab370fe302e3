/*
 * Routes a query or command, returning the result type it declares.
 */
namespace Revisal.Entities {
    public interface IMediator {
        TResult Get<TResult>(IQuery<TResult> query);
        TResult Send<TResult>(ICommand<TResult> command);
    }
}
