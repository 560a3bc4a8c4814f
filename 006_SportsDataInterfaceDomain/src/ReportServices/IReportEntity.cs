/*
 * Declares two read-only strings, ReportId and ReportEntityGroup, that an implementing object
 * exposes, with no setters.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Projects;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.ReportServices
{
    public interface IReportEntity
    {
        string ReportId { get; }
        string ReportEntityGroup { get; }
    }
}
