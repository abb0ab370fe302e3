/*
 * Base for query handlers, mirroring the command base: Execute forwards to Handle with a session
 * set from outside. NoResult is an empty struct with one shared Default instance.
 */
using NHibernate;

namespace Revisal.Entities
{
	public struct NoResult
	{
		public static readonly NoResult Default = new NoResult();
	}
	
	public abstract class QueryHandler<TQuery, TResponse> : IQueryHandler<TQuery, TResponse> where TQuery : IQuery<TResponse>
	{
		public ISession Session { get; set; }
		
		public abstract TResponse Handle(TQuery query);
		
		public TResponse Execute(TQuery query)
		{
			return Handle(query);
		}
	}
}
