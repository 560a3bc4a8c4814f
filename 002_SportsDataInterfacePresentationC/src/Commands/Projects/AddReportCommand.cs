/*
 * A command that adds a Report tied to a report service. After the base Execute has run, it makes
 * Model the selected report in the project state.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Domain.ReportServices;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddReportCommand : AddProjectEntityCommand<Report>
    {
        /// <summary>
        /// The service is captured by the lambda, so its Id and Name are read at creation time. The
        /// report name follows the count, so with four reports present the new one is "Report 5".
        /// </summary>
        public AddReportCommand( ProjectEntityCollection<Report> container, IReportService service )
            : base( container, () => new Report
			{
				Name = string.Format( "Report {0}", container.Count + 1 ),
				ServiceId = service.Id,
				ServiceName = service.Name
			} ) { }
        
        public AddReportCommand( ProjectEntityCollection<Report> container, Func <Report> createMethod ) : base( container, createMethod ) { }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            // Model is assigned to SelectedReport right after base.Execute, without checking it
            // first.
            ProjectState.SelectedReport = Model;
        }
    }
}
