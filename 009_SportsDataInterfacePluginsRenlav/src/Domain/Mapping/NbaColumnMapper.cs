/*
 * Lazily created shared ColumnMapper for the nba roster, reading nba-column-mappings.xml from the
 * embedded resources.
 */
namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping
{
    public class NbaColumnMapper
    {
        private static ColumnMapper _instance;

        public static ColumnMapper Instance
        {
            get => _instance ?? (_instance = new ColumnMapper("nba", "nba-column-mappings.xml"));
        }
    }
}
