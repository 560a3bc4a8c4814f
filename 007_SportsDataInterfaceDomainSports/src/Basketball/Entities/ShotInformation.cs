/*
 * Data for a single shot: kind, court position, distance, shot clock, success, period, points and
 * the team and player it is credited to. Team.LastShot takes the last shot whose AttributionPlayer
 * is set, and Team.UpdateTotals gives each player the shots credited to that player.
 */
using SportsDataInterface.Domain.Sports.Basketball.Utilities;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using System;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class ShotInformation
    {
        public string Type { get; set; }

        public string Descriptor { get; set; }

        public string ActionArea { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public string ShotClock { get; set; }

        /// <summary>
        /// Distance is nullable, unlike the X and Y coordinates.
        /// </summary>
        public double? Distance { get; set; }

        public bool Success { get; set; }

        public int Period { get; set; }

        public int PointsAwarded { get; set; }

        public bool InOvertime { get; set; }

        public string BasketSide { get; set; }

        /// <summary>
        /// The resolved team and player start as null, while their source id strings start empty.
        /// </summary>
        public Team AttributionTeam { get; set; } = null;

        public Player AttributionPlayer { get; set; } = null;

        public string AttributionPlayerSourceId { get; set; } = string.Empty;

        public string AttributionTeamSourceId { get; set; } = string.Empty;

        public bool IsAway { get; set; }

        public ShotInformation()
        {
        }
    }
}
