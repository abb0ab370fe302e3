/*
 * Carries an entity's id, its parent id, mapped parent id and entity kind.
 */
namespace Draverix.Revisal.Migration
{
    internal class AutoMappedEntitySummary
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int MappedParentId { get; set; }
        public EntityNames EntityName { get; set; }
    }
}
