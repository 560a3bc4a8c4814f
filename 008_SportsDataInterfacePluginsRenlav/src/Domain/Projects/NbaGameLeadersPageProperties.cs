/*
 * Game leaders settings whose stat category choices map eleven display labels to short lowercase
 * codes, such as "Field Goals (Made)" to "fgm".
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Sports.Basketball.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaGameLeadersPageProperties : LeadersPageProperties
    {
        /// <summary>
        /// XmlIgnore keeps this fixed table out of serialized settings, and each read builds a new
        /// dictionary, so changes a caller makes to it are not kept.
        /// </summary>
        [XmlIgnore]
        public override Dictionary<string, string> StatCategoryOptions => new Dictionary<string, string>
        {
            { "Points", "points"},
            { "Assists", "assists"},
            { "Rebounds", "rebounds"},
            { "Steals", "steals"},
            { "Blocks", "blocks"},
            { "Turnovers", "turnovers"},
            { "Personal Fouls", "personalfouls"},
            { "Bench Points", "benchpoints"},
            { "Field Goals (Made)", "fgm"},
            { "Three Pointers (Made)", "3pm"},
            { "Free Throws (Made)", "ftm"}
        };
    }
}
