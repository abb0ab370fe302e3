/*
 * Defines a command that picks out an employee (Salariat) by CNP, and a generic handler base for
 * it. The handler loads the matching Salariat and stamps it with an update kind, which is
 * Modificare by default.
 */
using System.Linq;
using System.Linq.Expressions;
using Castle.Windsor;
using uNhAddIns.Entities;
using NHibernate;

namespace Revisal.Entities
{
	public class SalariatCommand : IEntityCommand
	{
		public string Cnp { get; set; }

		public string Id
		{
			get
			{
				return "salariat cu CNP " + Cnp;
			}
		}
	}

	public abstract class SalariatCommandHandler<TCommand> : EntityCommandHandler<TCommand, Salariat> where TCommand : SalariatCommand
	{
		/// <summary>
		/// Subclasses override this to record a different update kind. ChangeEntity writes it onto
		/// the entity.
		/// </summary>
		public virtual TipActualizare TipActualizare
		{
			get { return TipActualizare.Modificare; }
		}

		protected override Salariat GetEntity(TCommand command)
		{
			// Returns null when no employee has this CNP, and throws if more than one does.
			return Entities().SingleOrDefault(s => s.Cnp == command.Cnp);
		}

		protected override void ChangeEntity(TCommand command, Salariat salariat)
		{
			salariat.TipActualizare = TipActualizare;
		}
	}
}
