/*
 * Defines the possible import states, each with an explicit integer value.
 */
namespace Draverix.Revisal.UI.Import
{
    public enum ImportStatus
    {
        NotStarted = 0,
        Incarcat = 1,
        Started = 2,
        Finished = 3,
        Canceled = 4,
        Error = 5,
    }
}
