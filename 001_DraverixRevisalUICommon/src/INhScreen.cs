/*
 * Declares screens that expose an NHibernate session and a generic Save for entities.
 */
using Caliburn.PresentationFramework.Screens;
using NHibernate;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI.Common
{
	public interface INhScreen : IScreen
	{
		NHibernate.ISession Session { get; }

		void Save<TEntity>(TEntity entity) where TEntity : Entity;
	}
}
