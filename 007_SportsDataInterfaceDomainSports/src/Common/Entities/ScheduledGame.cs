/*
 * Schedule entry for one game, holding team ids and names, venue, status and state flags.
 */
using System;

namespace SportsDataInterface.Domain.Sports.Common.Entities
{
    public class ScheduledGame
    {
        public string Id { get; set; }
        public string NbaId { get; set; }
        public string SrId { get; set; }
        public string HomeTeamId { get; set; }
        public string AwayTeamId { get; set; }
        public string HomeTeamName { get; set; }
        public string AwayTeamName { get; set; }
        public DateTime ScheduledDateTime { get; set; }
        public string Description
        {
            get
            {
                // Example: an exhibition with away team "A" and home team "B" at 7:05 PM local
                // time gives "[EX] A vs B (7:05 PM)". ToLocalTime treats an Unspecified Kind as
                // UTC, and "tt" follows the current culture.
                return $"{(IsExhibition ? "[EX] " : "")}{AwayTeamName} vs {HomeTeamName} ({ScheduledDateTime.ToLocalTime():h:mm tt})";
            }
        }
        public Venue Venue { get; set; }
        public string Status { get; set; }

        public bool IsFinal { get; set; } = false;
        public bool IsInProgress { get; set; } = false;
        public bool IsValid => true;
        public bool IsExhibition { get; set; } = false;
    }
}
