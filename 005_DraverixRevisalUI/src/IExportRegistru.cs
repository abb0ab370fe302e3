/*
 * All three Export arguments are optional: XmlReport defaults to null, and withPdf and fromMutare
 * default to false.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IExportRegistru
    {
        void Export(XmlReport report = null, bool withPdf = false, bool fromMutare = false);
    }
}
