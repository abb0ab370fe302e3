/*
 * Caliburn screen exposing a settable OperatieExcel value.
 */
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IImportSalariatiExcelWizard : IScreen
    {
        OperatieExcel OperatieExcel { get; set; }
    }
}
