/*
 * Project entity with a read-only id and an editable name.
 */
namespace SportsDataInterface.Domain.Projects
{
    public interface INamedProjectEntity
    {
        string Id { get; }

        string Name { get; set; }
    }
}
