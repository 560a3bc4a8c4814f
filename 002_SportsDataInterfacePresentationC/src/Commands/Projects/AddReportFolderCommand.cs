/*
 * A command that adds a ReportFolder. The default factory names it from the collection's count;
 * the other constructor takes a caller factory.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddReportFolderCommand : AddProjectEntityCommand<ReportFolder>
    {
        /// <summary>
        /// With no folders yet, Count is 0 when the factory runs, so the first folder is named
        /// "Report Folder 1".
        /// </summary>
        public AddReportFolderCommand( ProjectEntityCollection<ReportFolder> container )
            : base( container, () => new ReportFolder { Name = string.Format( "Report Folder {0}", container.Count + 1 ) } ) { }

        public AddReportFolderCommand( ProjectEntityCollection<ReportFolder> container, Func<ReportFolder> createMethod ) : base( container, createMethod ) { }
    }
}
