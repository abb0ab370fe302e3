/*
 * Command handler bases built on an NHibernate session. The generic handler runs Handle and
 * returns NoResult. The entity variant fixes the order: load, change, validate, save, then audit.
 * Session must be assigned before any command runs.
 */
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	public abstract class CommandHandler<TCommand> : ICommandHandler<TCommand, NoResult> where TCommand : ICommand
	{
		public ISession Session { get; set; }
		public IMediator Mediator { get; set; }
		public NoResult Execute(TCommand command)
		{
			Handle(command);
			return NoResult.Default;
		}

		public abstract void Handle(TCommand command);
	}

	public abstract class EntityCommandHandler<TCommand, TEntity> : CommandHandler<TCommand>
		where TCommand : IEntityCommand
		where TEntity : Entity, IRootEntity
	{
		public sealed override void Handle(TCommand command)
		{
			var entity = this.GetEntity(command);
			// A missing entity aborts with an exception naming the command Id, so ChangeEntity
			// never receives null.
			if (entity == null)
				throw new System.Exception("Nu gasim in baza de date " + command.Id);

			ChangeEntity(command, entity);

			Save(command, entity);
		}

		protected abstract TEntity GetEntity(TCommand command);

		protected abstract void ChangeEntity(TCommand command, TEntity entity);

		protected virtual void Save(TCommand command, TEntity entity)
		{
			// Validation happens before SaveOrUpdate and auditing after it, so the audit sees the
			// entity as it was saved.
			NhConfiguration.Validate((Entity)entity);
			Session.SaveOrUpdate(entity);
			Utils.Audit(entity, Session);
		}

		public IQueryable<TEntity> Entities()
		{
			return Session.Query<TEntity>();
		}
	}
}
