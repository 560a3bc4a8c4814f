/*
 * Page properties for a team page with two fixed page ranges, Away and Home, and a
 * use-preferred-team flag kept as an XML attribute that is left out while false.
 */
using SportsDataInterface.Domain.Projects;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Projects
{
    public class TeamPageProperties : PageProperties, ITeamPageProperties
    {
        private bool _usePreferredTeam = false;

        [XmlIgnore]
        public override IEnumerable<string> PageRanges => new[] { "Away", "Home" };

        [XmlAttribute("use-preferred-team")]
        [DefaultValue(false)]
        public bool UsePreferredTeam
        {
            get => _usePreferredTeam;
            set
            {
                // Notifications fire only when the value really changes.
                if (_usePreferredTeam != value)
                {
                    _usePreferredTeam = value;
                    NotifyPropertyChanged(nameof(UsePreferredTeam));
                    NotifyUiChanged();
                }
            }
        }

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            // Only a TeamPageProperties source carries the flag; other sources sync base fields
            // alone.
            if (properties is TeamPageProperties p)
            {
                UsePreferredTeam = p.UsePreferredTeam;
            }
        }
    }
}
