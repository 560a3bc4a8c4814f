/*
 * Team shot-chart settings that add a preferred-team flag. The page is split into two ranges, Away
 * then Home. Sync carries the flag over only from other team shot-chart pages.
 */
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.Serialization;
using SportsDataInterface.Domain.Sports.Common.Projects;

namespace SportsDataInterface.Domain.Sports.Basketball.Projects
{
    public abstract class TeamShotChartPageProperties : ShotChartPageProperties, ITeamPageProperties
    {
        private bool _usePreferredTeam = false;

        /// <summary>
        /// The order Away, Home is fixed. A new array is returned on each read.
        /// </summary>
        public override IEnumerable<string> PageRanges => new[] {"Away", "Home"};

        [XmlAttribute("use-preferred-team")]
        [DefaultValue(false)]
        public bool UsePreferredTeam
        {
            get => _usePreferredTeam;
            set
            {
                // Notices are raised only when the flag actually changes.
                if (_usePreferredTeam != value)
                {
                    _usePreferredTeam = value;
                    NotifyPropertyChanged(nameof(UsePreferredTeam));
                    NotifyUiChanged();
                }
            }
        }

        public override void Sync(Domain.Projects.PageProperties properties)
        {
            base.Sync(properties);

            if (properties is TeamShotChartPageProperties tscp)
            {
                UsePreferredTeam = tscp.UsePreferredTeam;
            }
        }
    }
}
