/*
 * Contract for a session-backed screen that edits one entity, with a save that takes that entity
 * type.
 */
namespace Draverix.Revisal.UI.Common
{
    public interface IEntityScreen<TEntity> : INhScreen
        where TEntity : uNhAddIns.Entities.Entity
    {
        TEntity Entity { get; set; }

        void Save(TEntity entity);
    }
}
