/*
 * Enumerates four parameter names, numbered implicitly from zero in declaration order.
 */
namespace Draverix.Revisal.Migration
{
    enum ParameterNames
    {
        VersiuneDB,
        VersiuneCAEN,
        VersiuneApp,
        VersiuneCOR
    }
}
