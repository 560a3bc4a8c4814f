/*
 * Page settings for a starters team page, adding a sort-by-position flag to the shared team page
 * settings. Sync copies the base settings, then copies the flag when the source is also a starters
 * page.
 */
using System.ComponentModel;

using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Projects;

namespace SportsDataInterface.Domain.Sports.Basketball.Projects
{
    public class GameStartersPageProperties : TeamPageProperties, ITeamByPositionPageProperties
    {
        private bool _sortByPosition = false;

        public override bool IsPageIndexed => true;

        [XmlAttribute("sort-by-position")]
        [DefaultValue(false)]
        public bool SortByPosition
        {
            get => _sortByPosition;
            // Both property and UI change notices are raised, and only when the value actually
            // changes.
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

            // A page of a different type leaves SortByPosition as it is.
            if (properties is GameStartersPageProperties gspp)
            {
                SortByPosition = gspp.SortByPosition;
            }
        }
    }
}
