/*
 * Answers one query type with the response type that query declares.
 */
namespace Revisal.Entities {
    public interface IQueryHandler<in TQuery, out TResponse>
        where TQuery : IQuery<TResponse> {
        TResponse Execute(TQuery query);
    }
}
