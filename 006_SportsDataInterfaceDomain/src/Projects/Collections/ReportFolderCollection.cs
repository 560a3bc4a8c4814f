/*
 * Closes ProjectEntityCollection over ReportFolder; all behaviour is inherited, since the
 * constructor just calls base.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Projects.Collections
{
    public class ReportFolderCollection : ProjectEntityCollection<ReportFolder>
    {
        public ReportFolderCollection()
            : base()
        {

        }
    }
}
