/*
 * Page settings for lineup pages, with three serialized flags: one entry per page, include lineup
 * changes, and starting lineup only. Turning on starting-lineup-only also turns off lineup
 * changes. The block values depend on two of the flags: the one-entry flag enables blocks, and the
 * lineup-changes flag widens their size and range.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Projects;

namespace SportsDataInterface.Domain.Sports.Baseball.Projects
{
    [XmlType(@"Domain.Sports.Baseball.Projects.LineupsPageProperties")]
    public class LineupsPageProperties : TeamPageProperties
    {
        private bool _assignOneEntryPerPage = false;
        private bool _includeLineupChanges = false;
        private bool _startingLineupOnly = false;

        [XmlAttribute(@"assign-one-entry-per-page")]
        [DefaultValue(false)]
        public bool AssignOneEntryPerPage
        {
            get => _assignOneEntryPerPage;
            set
            {
                if (_assignOneEntryPerPage == value) return;
                _assignOneEntryPerPage = value;
                NotifyPropertyChanged(nameof(AssignOneEntryPerPage));
                NotifyUiChanged();
            }
        }

        [XmlAttribute(@"include-lineup-changes")]
        [DefaultValue(false)]
        public bool IncludeLineupChanges
        {
            get => _includeLineupChanges;
            set
            {
                if (_includeLineupChanges == value) return;
                _includeLineupChanges = value;
                NotifyPropertyChanged(nameof(IncludeLineupChanges));
                NotifyUiChanged();
            }
        }

        [XmlAttribute(@"starting-lineup-only")]
        [DefaultValue(false)]
        public bool StartingLineupOnly
        {
            get => _startingLineupOnly;
            set
            {
                if (_startingLineupOnly == value) return;
                _startingLineupOnly = value;
                NotifyPropertyChanged(nameof(StartingLineupOnly));
                NotifyUiChanged();
                // IncludeLineupChanges is cleared only after this property's own notifications, so
                // listeners see StartingLineupOnly change first and IncludeLineupChanges second.
                if (value)
                {
                    IncludeLineupChanges = false;
                }
            }
        }

        #region Overrides

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);
            if (properties is LineupsPageProperties pageProperties)
            {
                // StartingLineupOnly is copied last, so when it switches to true here, the
                // IncludeLineupChanges value that was just copied is cleared again.
                AssignOneEntryPerPage = pageProperties.AssignOneEntryPerPage;
                IncludeLineupChanges  = pageProperties.IncludeLineupChanges;
                StartingLineupOnly    = pageProperties.StartingLineupOnly;
            }
        }

        #endregion

        public override bool IsPageIndexed => !AssignOneEntryPerPage;
        /// <summary>
        /// Example: one entry per page with changes gives BlockSize 2; without changes, BlockSize
        /// 1; with one entry per page off, BlockSize 0.
        /// </summary>
        public override int BlockSize => AssignOneEntryPerPage ? (IncludeLineupChanges ? 2 : 1) : 0;
        public override int MinimumBlockValue => AssignOneEntryPerPage ? 1 : 0;
        /// <summary>
        /// Example: one entry per page with changes allows block values 1 to 99, and without
        /// changes 1 to 9; with one entry per page off, both limits are 0.
        /// </summary>
        public override int MaximumBlockValue => AssignOneEntryPerPage ? (IncludeLineupChanges ? 99 : 9) : 0;
    }
}
