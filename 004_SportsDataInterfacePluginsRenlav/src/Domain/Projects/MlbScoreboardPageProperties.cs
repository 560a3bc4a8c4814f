/*
 * Shared base for the MLB scoreboard page settings, adding a serializable AssignOneGamePerPage
 * flag. This flag switches the page between indexed mode and block mode, and the subclasses key
 * their block limits off it.
 */
using SportsDataInterface.Domain.Projects;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects
{
    public abstract class MlbScoreboardPageProperties : PageProperties
    {
        /// <summary>
        /// Starts false, matching the DefaultValue attribute, so a default value is left out of the
        /// XML attribute.
        /// </summary>
        private bool _assignOneGamePerPage = false;
        #region Public Properties
        [XmlAttribute("assign-one-game-per-page")]
        [DefaultValue(false)]
        public bool AssignOneGamePerPage
        {
            get => _assignOneGamePerPage;
            set
            {
                // Returning early on an unchanged value stops both notifications, so the UI is
                // refreshed only on a real toggle.
                if (_assignOneGamePerPage == value)
                    return;
                _assignOneGamePerPage = value;
                NotifyPropertyChanged(nameof(AssignOneGamePerPage));
                // The UI refresh is needed because IsPageIndexed and the block values are derived
                // from this flag.
                NotifyUiChanged();
            }
        }
        /// <summary>
        /// Runs the base sync first, then copies the flag only when the source is also an MLB
        /// scoreboard. For any other PageProperties the current flag value is kept.
        /// </summary>
        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            if (properties is MlbScoreboardPageProperties mlbBoardScoreboardPageProperties)
            {
                AssignOneGamePerPage = mlbBoardScoreboardPageProperties.AssignOneGamePerPage;
            }
        }
        #endregion Public Properties
        #region Overridden Properties
        /// <summary>
        /// The two modes are exclusive: pages are indexed only while the flag is off, and block
        /// values start at 1 only while it is on.
        /// </summary>
        public override bool IsPageIndexed => AssignOneGamePerPage == false;
        public override int MinimumBlockValue => AssignOneGamePerPage ? 1 : 0;
        #endregion Overridden Properties
    }
}
