/*
 * Entity screen over DetaliiAngajator with an IsVizualizare flag and height bounds. The global::
 * prefix is needed because inside this namespace a bare Revisal would resolve to Draverix.Revisal.
 */
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IDomeniuActivitateViewModel : IEntityScreen<global::Revisal.Entities.DetaliiAngajator>
    {
        bool IsVizualizare { get; set; }

        double MinHeight { get; set; }

        double MaxHeight { get; set; }
    }
}
