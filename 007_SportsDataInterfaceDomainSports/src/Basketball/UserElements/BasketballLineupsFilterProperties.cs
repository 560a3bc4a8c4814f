/*
 * Holds the lineup type and sort order for a basketball team filter, on top of the team filter
 * properties it inherits. Each setter raises a change notification only when the value differs.
 * Sync first lets the base class copy its own fields, then copies both values here when the source
 * is the same type.
 */
using System;
using System.Xml.Serialization;
using SportsDataInterface.Domain.UserElements;

namespace SportsDataInterface.Domain.Sports.Basketball.UserElements
{
    [XmlType("Domain.Sports.Basketball.UserElements.BasketballLineupsFilterProperties")]
    public class BasketballLineupsFilterProperties : BasketballTeamFilterProperties
    {
        #region Properties

        /// <summary>
        /// DefaultValue matches the field initializer, so XmlSerializer leaves the "type" attribute
        /// out while it is Starters, and a missing attribute reads back as Starters.
        /// </summary>
        [XmlAttribute("type"), System.ComponentModel.DefaultValue(LineupsType.Starters)]
        public LineupsType Type
        {
            get => _type;
            set
            {
                if (_type != value)
                {
                    _type = value;
                    NotifyPropertyChanged(nameof(Type));
                }
            }
        }
        private LineupsType _type = LineupsType.Starters;

        [XmlAttribute("sort-order"), System.ComponentModel.DefaultValue(LineupsSortOrder.JerseyNumber)]
        public LineupsSortOrder SortOrder
        {
            get => _sortOrder;
            set
            {
                if (_sortOrder != value)
                {
                    _sortOrder = value;
                    NotifyPropertyChanged(nameof(SortOrder));
                }
            }
        }
        private LineupsSortOrder _sortOrder = LineupsSortOrder.JerseyNumber;

        #endregion
        #region Methods

        public override void Sync(UserElementProperties properties)
        {
            // Call Base
            base.Sync(properties);

            // Check for basketball team lineups filter properties and synchronize those values
            if (properties is BasketballLineupsFilterProperties basketballTeamLineupsFilterProperties)
            {
                // Assigning through the properties rather than the fields fires a notification for
                // each value that changes and none for a value that is already equal.
                this.Type = basketballTeamLineupsFilterProperties.Type;
                this.SortOrder = basketballTeamLineupsFilterProperties.SortOrder;
            }
        }

        #endregion
    }
}
