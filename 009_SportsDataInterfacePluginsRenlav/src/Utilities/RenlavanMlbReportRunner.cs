using SportsDataInterface.Plugins.RenlavanReports.Services;

namespace SportsDataInterface.Plugins.RenlavanReports.Utilities
{
    public class RenlavanMlbReportRunner
    {
        private static RenlavanReportRunner _instance = null;

        /// <summary>
        /// This is created on first read and then cached. The Id must equal
        /// RenlavanMlbReportService.Id.
        /// </summary>
        public static RenlavanReportRunner Instance => _instance ?? (_instance = new RenlavanReportRunner("bd7e461e-2a2f-4766-92cd-26bee1c7dbfd"));
    }
}
