using System;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    /// <summary>
    /// The selected page, report and script shared by the screens; each change raises its event.
    /// </summary>
    public interface IProjectStateViewModel
    {
        event EventHandler SelectedPageChanged;
        event EventHandler SelectedReportChanged;
        event EventHandler SelectedScriptChanged;

        Page SelectedPage { get; set; }
        bool HasSelectedPage { get; }

        Report SelectedReport { get; set; }
        bool HasSelectedReport { get; }

        Script SelectedScript { get; set; }
        bool HasSelectedScript { get; }
    }
}
