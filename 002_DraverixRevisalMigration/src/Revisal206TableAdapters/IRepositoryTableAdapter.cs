/*
 * Fetches a typed DataRow by integer id; the connection string is settable.
 */
using System.Data;

namespace Draverix.Revisal.Migration.Revisal206TableAdapters
{
    public interface IRepositoryTableAdapter<T> where T : DataRow
    {
        string ConnectionString { get; set; }
        T Get(int id);
    }
}
