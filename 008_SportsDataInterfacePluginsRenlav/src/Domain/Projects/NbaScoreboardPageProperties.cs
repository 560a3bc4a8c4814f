/*
 * Shared base for scoreboard settings that adds one flag, whether each game gets its own page, and
 * derives page indexing and the minimum block value from it. Subclasses add page ranges and a
 * maximum block value and block size that depend on the same flag.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public abstract class NbaScoreboardPageProperties : PageProperties
    {
        private bool _assignOneGamePerPage = false;

        /// <summary>
        /// XmlSerializer honours DefaultValue, so the attribute is left out of the output while the
        /// flag is false.
        /// </summary>
        [XmlAttribute("assign-one-game-per-page")]
        [DefaultValue(false)]
        public bool AssignOneGamePerPage
        {
            get => _assignOneGamePerPage;
            set
            {
                // Returning early on an unchanged value stops both change notifications from
                // firing when nothing changed.
                if (_assignOneGamePerPage == value) 
                    return;
                _assignOneGamePerPage = value;
                NotifyPropertyChanged();
                NotifyUiChanged();
            }
        }

        /// <summary>
        /// Base state is copied first. The flag is copied only from another scoreboard settings
        /// object, and it goes through the setter so the notifications fire on a change.
        /// </summary>
        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);
            if (properties is NbaScoreboardPageProperties nspp)
            {
                AssignOneGamePerPage = nspp.AssignOneGamePerPage;
            }
        }

        public override bool IsPageIndexed => !AssignOneGamePerPage;

        public override int MinimumBlockValue => AssignOneGamePerPage ? 1 : 0;
    }
}
