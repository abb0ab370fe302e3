/*
 * Lets a validation definition hold a settable Castle Windsor container.
 */
using Castle.Windsor;

namespace Revisal.Entities
{
    public interface IValidationDefEx
    {
        IWindsorContainer Container { get; set; }
    }
}
