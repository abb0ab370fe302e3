/*
 * Declares a single parameterless void Save operation.
 */
namespace Draverix.Revisal.UI
{
    public interface ISalveazaBazaDeDate
    {
        void Save();
    }
}
