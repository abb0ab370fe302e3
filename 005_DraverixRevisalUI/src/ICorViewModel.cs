/*
 * Entity screen over a Contract with an IsVizualizare flag and MinHeight and MaxHeight values
 * stored as doubles.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface ICorViewModel : IEntityScreen<Contract>
    {
        bool IsVizualizare { get; set; }

        double MinHeight { get; set; }

        double MaxHeight { get; set; }
    }
}
