/*
 * Lazily created shared ColumnMapper for the mlb roster, reading mlb-column-mappings.xml from the
 * embedded resources.
 */
namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping
{
    public class MlbColumnMapper
    {
        private static ColumnMapper _instance;

        public static ColumnMapper Instance
        {
            get => _instance ?? (_instance = new ColumnMapper("mlb", "mlb-column-mappings.xml"));
        }
    }
}
