/*
 * Command with no result value, identified by the string Id it carries.
 */
namespace Revisal.Entities
{
    public interface IEntityCommand : ICommand, ICommand<NoResult>
    {
        string Id { get; }
    }
}
