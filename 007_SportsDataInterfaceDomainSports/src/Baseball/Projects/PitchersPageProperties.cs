/*
 * Team page settings for pitcher pages, adding a single serialized option that switches to one
 * entry per page. Setting the option raises property and UI change notifications only when the
 * value really changes, and Sync copies it from another instance of the same type after the base
 * settings. The paging overrides derive from that one flag.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Baseball.Projects
{
    [XmlType("Domain.Sports.Baseball.Projects.PitchersPageProperties")]
    public class PitchersPageProperties : TeamPageProperties
    {
        #region Private Fields

        private bool _assignOneEntryPerPage = false;

        #endregion

        #region Public Properties

        [XmlAttribute("assign-one-entry-per-page"), DefaultValue(false)]
        public bool AssignOneEntryPerPage
        {
            get { return _assignOneEntryPerPage; }
            set
            {
                // Skipping equal values avoids needless property and UI change events, for example
                // when Sync copies an unchanged value.
                if (_assignOneEntryPerPage != value)
                {
                    _assignOneEntryPerPage = value;
                    NotifyPropertyChanged("AssignOneEntryPerPage");
                    NotifyUiChanged();
                }
            }
        }

        #endregion

        #region Public Methods

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            // The base settings are always synced; this option is copied only when the source is
            // also a PitchersPageProperties.
            if (properties is PitchersPageProperties pitchersPageProperties)
            {
                AssignOneEntryPerPage = pitchersPageProperties.AssignOneEntryPerPage;
            }            
        }

        #endregion

        #region Overrides

        /// <summary>
        /// With one entry per page, pages are not indexed; each holds a block of size 1 with values
        /// 1 through 9, and otherwise all three block values are 0.
        /// </summary>
        public override bool IsPageIndexed => !AssignOneEntryPerPage;

        public override int BlockSize => AssignOneEntryPerPage ? 1 : 0;

        public override int MinimumBlockValue => AssignOneEntryPerPage ? 1 : 0;

        public override int MaximumBlockValue => AssignOneEntryPerPage ? 9 : 0;

        #endregion
    }
}
