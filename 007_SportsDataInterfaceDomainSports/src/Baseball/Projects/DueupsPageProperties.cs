/*
 * Page settings for due-up pages, built on the team page settings, with one flag that switches
 * between indexed pages and one entry per page. When the flag is set, the page stops being indexed
 * and instead reports block values. When the flag is clear, all three block values are 0. Sync
 * copies the flag after the base settings.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Projects;

namespace SportsDataInterface.Domain.Sports.Baseball.Projects
{
    [XmlType(@"Domain.Sports.Baseball.Projects.DueupsPageProperties")]
    public class DueupsPageProperties : TeamPageProperties
    {
        private bool _assignOneEntryPerPage = false;

        [XmlAttribute(@"assign-one-entry-per-page")]
        [DefaultValue(false)]
        public bool AssignOneEntryPerPage
        {
            get => _assignOneEntryPerPage;
            set
            {
                // The equality check stops redundant notifications, so a Sync that copies an
                // unchanged value raises no UI change.
                if (_assignOneEntryPerPage == value) return;
                _assignOneEntryPerPage = value;
                NotifyPropertyChanged(nameof(AssignOneEntryPerPage));
                NotifyUiChanged();
            }
        }

        #region Methods: Overrides

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);
            if (properties is DueupsPageProperties pageProperties)
            {
                AssignOneEntryPerPage = pageProperties.AssignOneEntryPerPage;
            }
        }

        #endregion

        public override bool IsPageIndexed => !AssignOneEntryPerPage;
        /// <summary>
        /// Example: AssignOneEntryPerPage true gives blocks of size 1 with values 1 through 9;
        /// false gives 0 for size, minimum and maximum.
        /// </summary>
        public override int BlockSize => AssignOneEntryPerPage ? 1 : 0;
        public override int MinimumBlockValue => AssignOneEntryPerPage ? 1 : 0;
        public override int MaximumBlockValue => AssignOneEntryPerPage ? 9 : 0;
    }
}
