/*
 * Team page settings for player comparison pages, adding a serialized comparison type that decides
 * the block layout. Setting the type raises property and UI change notifications only on a real
 * change, and Sync copies it from another instance of the same type after the base settings. Pages
 * are always indexed, and the block size and upper block value follow the comparison type, falling
 * to 0 for any unlisted value.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Domain.Projects;

// ReSharper disable CheckNamespace

namespace SportsDataInterface.Domain.Sports.Baseball.Projects
{
    [XmlType("Domain.Sports.Baseball.Projects.PlayerComparisonPageProperties")]
    public class PlayerComparisonPageProperties : TeamPageProperties
    {
        #region Private Fields

        /// <summary>
        /// Defaults to LineupSlotVsPlayer, matching the DefaultValue attribute, so the XML
        /// serializer omits the attribute when it holds this value.
        /// </summary>
        private PlayerComparisonType _comparisonType = PlayerComparisonType.LineupSlotVsPlayer;

        #endregion

        #region Public Properties

        [XmlAttribute("comparison-type"), DefaultValue(PlayerComparisonType.LineupSlotVsPlayer)]
        public PlayerComparisonType ComparisonType
        {
            get => _comparisonType;
            set
            {
                // Equal values are ignored, so no notifications fire when Sync copies an unchanged
                // type.
                if (_comparisonType != value)
                {
                    _comparisonType = value;
                    NotifyPropertyChanged("ComparisonType");
                    NotifyUiChanged();
                }
            }
        }

        #endregion

        #region Public Methods

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);

            // The comparison type is copied only from a source of this same class; other page
            // property types sync just their base settings.
            if (properties is PlayerComparisonPageProperties playerComparisonPageProperties)
            {
                ComparisonType = playerComparisonPageProperties.ComparisonType;
            }
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Unlike the pitchers page, comparison pages are always indexed, whatever the type.
        /// </summary>
        public override bool IsPageIndexed => true;

        /// <summary>
        /// LineupSlotVsPlayer uses blocks of 3 and PlayerVsPlayer blocks of 4; any other enum value
        /// gives 0.
        /// </summary>
        public override int BlockSize
        {
            get
            {
                switch (ComparisonType)
                {
                    case PlayerComparisonType.LineupSlotVsPlayer:
                        return 3;
                    case PlayerComparisonType.PlayerVsPlayer:
                        return 4;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// The upper block value follows the same choice: 999 for LineupSlotVsPlayer, 9999 for
        /// PlayerVsPlayer and 0 otherwise, with no MinimumBlockValue override here.
        /// </summary>
        public override int MaximumBlockValue
        {
            get
            {
                switch (ComparisonType)
                {
                    case PlayerComparisonType.LineupSlotVsPlayer:
                        return 999;
                    case PlayerComparisonType.PlayerVsPlayer:
                        return 9999;
                    default:
                        return 0;
                }
            }
        }

        #endregion
    }
}
