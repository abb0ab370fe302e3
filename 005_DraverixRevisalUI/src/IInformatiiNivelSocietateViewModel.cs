/*
 * Entity screen over DetaliiAngajatorPersoanaJuridica with an IsPreluare flag and a parameterless
 * SetDefaults operation.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{    
    public interface IInformatiiNivelSocietateViewModel : IEntityScreen<DetaliiAngajatorPersoanaJuridica>
    {
        bool IsPreluare { get; set; }

        void SetDefaults();
    }
}
