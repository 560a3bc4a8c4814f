/*
 * Leaders-page settings specialised for this plugin. The class supplies fixed stat-category and
 * page-range choices and adds a persisted UsePreferredTeam flag. A change to the flag raises both
 * a property notification and a UI-change notification. Sync copies the flag only when the source
 * is of this same type, after the base class has synced its own fields.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Projects;
using SportsDataInterface.Domain.Sports.Common.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaTeamLeadersPageProperties : LeadersPageProperties, ITeamPageProperties
    {
        private bool _usePreferredTeam = false;

        /// <summary>
        /// A new dictionary is built on every read and left out of the XML, so these choices are
        /// never saved with a project; each key is a display label paired with a short identifier.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override Dictionary<string, string> StatCategoryOptions => new()
        {
            {"Points", "points"},
            {"Assists", "assists" },
            {"Rebounds", "rebounds" },
            {"Steals", "steals" },
            {"Blocks", "blocks" },
            {"Turnovers", "turnovers" },
            {"Personal Fouls", "personalfouls"},
            {"Bench Points", "benchpoints"},
            {"Field Goals (Made)", "fgm" },
            {"Three Pointers (Made)", "3pm" },
            {"Free Throws (Made)", "ftm" }
        };

        public override IEnumerable<string> PageRanges => new[] { "Away", "Home" };

        /// <summary>
        /// Indicates whether the team drop-downs should default to the application's preferred team.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("use-preferred-team")]
        [System.ComponentModel.DefaultValue(false)]
        public bool UsePreferredTeam
        {
            get => _usePreferredTeam;
            set
            {
                if (_usePreferredTeam != value)
                {
                    _usePreferredTeam = value;
                    NotifyPropertyChanged(nameof(UsePreferredTeam));
                    this.NotifyUiChanged();
                }
            }
        }

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            // Sources of any other type only get the base sync, and the flag keeps its current
            // value.
            if (properties is NbaTeamLeadersPageProperties projectProperties)
            {
                UsePreferredTeam = projectProperties.UsePreferredTeam;
            }
        }
    }
}
