/*
 * Extends the Caliburn screen contract with read access to an NHibernate session.
 */
using Caliburn.PresentationFramework.Screens;
using NHibernate;

namespace Draverix.Revisal.UI.Common
{
    public interface INhScreen : IScreen
    {
        ISession Session { get; }
    }
}
