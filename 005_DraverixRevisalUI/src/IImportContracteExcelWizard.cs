/*
 * Caliburn screen exposing a settable OperatieExcel value.
 */
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IImportContracteExcelWizard : IScreen
    {
        OperatieExcel OperatieExcel { get; set; }
    }
}
