using SportsDataInterface.Plugins.RenlavanReports.Services;

namespace SportsDataInterface.Plugins.RenlavanReports.Utilities
{
    public class RenlavanNbaReportRunner
    {
        private static RenlavanReportRunner _instance = null;

        /// <summary>
        /// This is created on first read and then cached. The Id must equal
        /// RenlavanNbaReportService.Id.
        /// </summary>
        public static RenlavanReportRunner Instance => _instance ?? (_instance = new RenlavanReportRunner("76ace08f-fb87-4814-8708-3ae2f8d57e03"));
    }
}
