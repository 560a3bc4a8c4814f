using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    /// <summary>
    /// A view model that wraps a project entity.
    /// </summary>
    public interface IProjectEntityViewModel
    {
        IProjectEntity Model { get; }
    }
}
