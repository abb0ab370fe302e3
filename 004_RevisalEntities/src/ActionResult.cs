/*
 * Two outcomes, 0 executed and 1 not; Continue, Success and Error are aliases.
 */
using Revisal.Entities;

namespace Revisal.Entities
{
    public enum ActionResult
    {
        Executed = 0,
        NotExecuted = 1,
        Continue = Executed,
        Success = Executed,
        Error = NotExecuted
    }
}
