/*
 * Plain lineup data: a lineup holds slots, and each slot holds the players who filled it, with
 * their lineup position and due-up and currently-hitting flags.
 */
using System.Collections.Generic;

// ReSharper disable AssignNullToNotNullAttribute

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    #region Classes

    public class Lineup
    {
        /// <summary>
        /// Unlike the roster lists, Slots and Players start null until assigned.
        /// </summary>
        public List<LineupSlot> Slots { get; set; }
    }

    public class LineupSlot
    {
        /// <summary>
        /// Order 0 marks the due-up slot, which the lineup-change lookup skips.
        /// </summary>
        public int Order { get; set; }
        public List<LineupPlayer> Players { get; set; }
        public bool IsDueUp { get; set; }
        public int DueUpIndex { get; set; }
        public bool IsCurrentlyHitting { get; set; }
    }

    public class LineupPlayer
    {
        public string LineupPosition { get; set; }

        public Player Player { get; set; }
    }

    #endregion
}
