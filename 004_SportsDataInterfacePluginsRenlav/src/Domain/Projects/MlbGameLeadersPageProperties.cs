/*
 * Game leaders page settings that offer a single stat category: the label "Hits" maps to the key
 * "hits".
 */
using SportsDataInterface.Domain.Sports.Baseball.Projects;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects
{
    public class MlbGameLeadersPageProperties : LeadersPageProperties
    {
        /// <summary>
        /// A new dictionary is built on each read and left out of XML serialization, so it is never
        /// saved with the project.
        /// </summary>
        [XmlIgnore]
        public override Dictionary<string, string> StatCategoryOptions { get => new Dictionary<string, string> { { "Hits", "hits" } }; }
    }
}
