/*
 * Page settings for an on-court team page, adding a sort-by-position flag to the shared team page
 * settings. Sync first copies the base settings and then the flag, but only when the source is the
 * same page type.
 */
using System.ComponentModel;

using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Projects;

namespace SportsDataInterface.Domain.Sports.Basketball.Projects
{
    public class GameOnCourtPageProperties : TeamPageProperties, ITeamByPositionPageProperties
    {
        private bool _sortByPosition = false;

        public override bool IsPageIndexed => true;

        [XmlAttribute("sort-by-position")]
        [DefaultValue(false)]
        public bool SortByPosition
        {
            get => _sortByPosition;
            // Notifies only on a real change, so setting the same value raises no property or UI
            // events.
            set
            {
                if (_sortByPosition != value)
                {
                    _sortByPosition = value;
                    NotifyPropertyChanged(nameof(SortByPosition));
                    NotifyUiChanged();
                }
            }
        }

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            // Sources of another page type keep this page's flag unchanged.
            if (properties is GameOnCourtPageProperties gopp)
            {
                SortByPosition = gopp.SortByPosition;
            }
        }
    }
}
