/*
 * Declares three import entry points. ImportRvs also has an overload that takes a TipMutare.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IImportAngajator
    {
        void Import();

        void ImportRvs();

        void ImportRvs(TipMutare tipExport);
    }
}
