/*
 * Root of a loaded project: folder collections for pages, reports and scripts, plus a property bag
 * of project-wide properties.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Projects.Collections;

namespace SportsDataInterface.Domain.Projects
{
    public interface IProjectContainer
    {
        PageFolderCollection PageFolders { get; }

        ReportFolderCollection ReportFolders { get; }

        ScriptFolderCollection ScriptFolders { get; }

        PropertyBag Properties { get; }
    }
}
