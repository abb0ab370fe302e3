/*
 * Declares a single parameterless void CanRestore operation.
 */
namespace Draverix.Revisal.UI
{
    public interface IIRestaureazaBazaDeDate
    {
        void CanRestore();
    }
}
