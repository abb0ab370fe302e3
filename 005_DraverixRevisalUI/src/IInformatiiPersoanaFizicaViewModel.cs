/*
 * Entity screen over DetaliiAngajatorPersoanaFizica with an IsPreluare flag, a SetDefaults
 * operation and an AllowCnpInvalid query that returns a bool.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{    
    public interface IInformatiiPersoanaFizicaViewModel : IEntityScreen<DetaliiAngajatorPersoanaFizica>
    {
        bool IsPreluare { get; set; }

        void SetDefaults();

        bool AllowCnpInvalid();
    }
}
