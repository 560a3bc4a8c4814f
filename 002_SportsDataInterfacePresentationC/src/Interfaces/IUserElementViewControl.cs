using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.Interfaces;

/// <summary>
/// A control that shows one user element; its view model is set through DataContext.
/// </summary>
public interface IUserElementViewControl
{
    object DataContext { get; set; }

    UserElement UserElement { get; }
}
