/*
 * Team leaders page settings that offer only the "Hits" stat category and split pages into "Away"
 * and "Home" ranges.
 */
using SportsDataInterface.Domain.Sports.Baseball.Projects;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects
{
    public class MlbTeamLeadersPageProperties : LeadersPageProperties
    {
        /// <summary>
        /// A fresh dictionary is built on each read, and the property is kept out of XML so the
        /// options are never stored in the project.
        /// </summary>
        [XmlIgnore]
        public override Dictionary<string, string> StatCategoryOptions { get => new Dictionary<string, string> { { "Hits", "hits" } }; }
        public override IEnumerable<string> PageRanges
        {
            get => new[] { "Away", "Home" };
        }
    }
}
