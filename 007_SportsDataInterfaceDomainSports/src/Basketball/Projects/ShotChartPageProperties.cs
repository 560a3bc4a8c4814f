/*
 * Shared shot-chart settings. They store a shot type (default "fg") and a split (default "game"),
 * each with notifications on change. Subclasses supply the option lists, and Sync copies both
 * values from any other shot-chart page.
 */
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Basketball.Projects
{
    public abstract class ShotChartPageProperties : PageProperties
    {
        private string _shotType = "fg";
        private string _shotSplit = "game";

        /// <summary>
        /// The option lists are not serialized. Only the two chosen strings are saved as
        /// attributes.
        /// </summary>
        [XmlIgnore]
        public abstract Dictionary<string, string> ShotTypeOptions { get; }

        [XmlIgnore]
        public abstract Dictionary<string, string> ShotSplitOptions { get; }

        [XmlAttribute("shot-split")]
        [DefaultValue("game")]
        public string ShotSplit
        {
            get => _shotSplit;
            set
            {
                // A repeated value raises no notifications.
                if (_shotSplit != value)
                {
                    _shotSplit = value;
                    NotifyPropertyChanged(nameof(ShotSplit));
                    NotifyUiChanged();
                }
            }
        }

        [XmlAttribute("shot-type")]
        [DefaultValue("fg")]
        public string ShotType
        {
            get => _shotType;
            set
            {
                if (_shotType != value)
                {
                    _shotType = value;
                    NotifyPropertyChanged(nameof(ShotType));
                    NotifyUiChanged();
                }
            }
        }

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            // Split is assigned before type, so any listeners see the notices in that order.
            if (properties is ShotChartPageProperties shotChartPageProperties)
            {
                ShotSplit = shotChartPageProperties.ShotSplit;
                ShotType = shotChartPageProperties.ShotType;
            }
        }
    }
}
