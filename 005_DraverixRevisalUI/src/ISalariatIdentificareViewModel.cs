/*
 * Entity screen over a Salariat that adds an AllowCnpInvalid query returning a bool.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface ISalariatIdentificareViewModel : IEntityScreen<Salariat>
    {
        bool AllowCnpInvalid();
    }
}
