/*
 * Root of the XML mapping resource; each repeated Column element becomes one ColumnMapping.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping
{
    public class ColumnMappings
    {
        [XmlElement(typeof(ColumnMapping))]
        public List<ColumnMapping> Column { get; } = new List<ColumnMapping>();
    }
}
