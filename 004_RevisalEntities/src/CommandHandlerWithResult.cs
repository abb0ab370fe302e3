/*
 * Base for command handlers: Execute forwards to the subclass's Handle, which can use the
 * NHibernate session and mediator set from outside.
 */
using NHibernate;

namespace Revisal.Entities
{
	public abstract class CommandHandler<TCommand, TResult> : ICommandHandler<TCommand, TResult> where TCommand : ICommand<TResult>
	{
		public ISession Session { get; set; }
		public IMediator Mediator { get; set; }

		public abstract TResult Handle(TCommand command);
		
		public TResult Execute(TCommand query)
		{
			return Handle(query);
		}
	}
}
