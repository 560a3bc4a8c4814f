/*
 * Closes ProjectEntityCollection over Report, adding only a parameterless constructor that calls
 * the base one.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Projects.Collections
{
    public class ReportCollection : ProjectEntityCollection<Report>
    {
        public ReportCollection()
            : base()
        {

        }

    }
}
