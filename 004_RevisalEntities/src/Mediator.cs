/*
 * Dispatches queries and commands to handlers resolved from a Windsor container, choosing the
 * handler interface from the request's runtime type and the expected result type.
 */
using System;
using Castle.Windsor;

namespace Revisal.Entities
{
	public class Mediator
		: IMediator
	{
		public IWindsorContainer DependencyResolver { get; set; }
		
		public Mediator(IWindsorContainer dependencyResolver)
		{
			DependencyResolver = dependencyResolver;
		}
		
		public TResult Get<TResult>(IQuery<TResult> request)
		{
			return RunHandler<TResult>(typeof(IQueryHandler<,>), request);
		}
		
		/// <summary>
		/// The handler type is closed over the request's runtime type, so a query GetX :
		/// IQuery&lt;int&gt; resolves IQueryHandler&lt;GetX, int&gt;. A failing Resolve becomes the
		/// inner exception of the InvalidOperationException, and Execute is bound dynamically.
		/// </summary>
		TResult RunHandler<TResult>(Type genericHandlerType, dynamic request)
		{
			Type requestHandler = genericHandlerType
				.MakeGenericType(((object)request).GetType(), typeof(TResult));

			dynamic handler = null;
			Exception exception = null;
			try {
				handler = this.DependencyResolver.Resolve(requestHandler);
			}
			catch (Exception ex)
			{
				exception = ex;
			}

			if (handler == null)
				throw new InvalidOperationException("Cannot find handler for " + request, exception);
			return handler.Execute(request);
		}

		public TResult Send<TResult>(ICommand<TResult> command)
		{
			return RunHandler<TResult>(typeof(ICommandHandler<,>), command);
		}
	}
}
