/*
 * Page settings for conference standings pages that add one serialized flag choosing postseason
 * sorting. The flag raises property-change and UI-change notifications only when its value
 * actually differs. Sync copies the flag from another instance of this type after the base
 * settings are copied.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Baseball.Projects
{
    public class ConferenceStandingsPageProperties : PageProperties
    {
        private bool _usePostseasonSorting = false;

        [XmlAttribute(@"use-postseason-sorting")]
        [DefaultValue(false)]
        public bool UsePostseasonSorting
        {
            get => _usePostseasonSorting;
            set
            {
                if (_usePostseasonSorting == value) return;
                _usePostseasonSorting = value;
                NotifyPropertyChanged(nameof(UsePostseasonSorting));
                NotifyUiChanged();
            }
        }

        #region Methods: Overrides

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);
            // Sync accepts any PageProperties; the flag is copied only when the source is also a
            // conference standings page, and otherwise only the base fields change.
            if (properties is ConferenceStandingsPageProperties pageProperties)
            {
                UsePostseasonSorting = pageProperties.UsePostseasonSorting;
            }
        }

        #endregion
    }
}
