/*
 * Basketball helpers. They format time spans as minutes, give standings teams flattened and ranked
 * at conference, division or league level, and classify play-by-play events by points, period,
 * field goal and free throw.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;

namespace SportsDataInterface.Domain.Sports.Basketball.Extensions
{
    public static class BasketballExtensions
    {
        public static string ToMinutes(this TimeSpan value)
        {
            // A zero span shows as a placeholder instead of "0:00".
            if (value == TimeSpan.Zero)
                return "-:--";

            // At one day or more, the total minutes are shown without seconds. For example, 1 day
            // 2 hours gives "1560".
            if (value.Days >= 1)
                return value.TotalMinutes.ToString("0");

            // Hours are folded into minutes. For example, 1 h 5 m 7 s gives 65 minutes and shows
            // "65:07".
            var totalMinutes = value.Hours * 60 + value.Minutes;
            return $"{totalMinutes:##0}:{value.Seconds:00}";
        }

        public static IEnumerable<Team> GetConferenceStandingsTeams(this ConferenceStandings standings)
        {
            // Flattens every division's teams and sorts them by conference rank. ToList fixes the
            // result at call time.
            return standings.Divisions.SelectMany(x => x.Teams).OrderBy(x => x.ConferenceRank).ToList();
        }

        public static IEnumerable<Team> GetDivisionStandingsTeams(this DivisionStandings standings)
        {
            return standings.Teams.OrderBy(x => x.DivisionRank).ToList();
        }

        public static IEnumerable<Team> GetLeagueStandingsTeams(this SeasonStandings standings)
        {
            return standings.Conferences.SelectMany(x => x.Divisions).SelectMany(x => x.Teams).OrderBy(x => x.LeagueRank).ToList();
        }

        /// <summary>
        /// Returns zero unless the event both scores and carries shot details.
        /// </summary>
        public static int PointsScored(this PlayByPlayEvent pbpEvent)
        {
            if (pbpEvent.IsScoringEvent && pbpEvent.ShotInformation != null)
            {
                return pbpEvent.ShotInformation.PointsAwarded;
            }

            return 0;
        }

        /// <summary>
        /// Overtime periods are counted after four regulation periods, so overtime period 1 becomes
        /// 5.
        /// </summary>
        public static int ActualPeriodNumber(this PlayByPlayEvent pbpEvent) =>
            pbpEvent.Period + (pbpEvent.IsOvertime ? 4 : 0);

        /// <summary>
        /// Only the two field-goal type strings count. Free throws and other types return false.
        /// </summary>
        public static bool IsFieldGoal(this PlayByPlayEvent pbpEvent)
        {
            if (pbpEvent.IsAttemptedShot && pbpEvent.ShotInformation != null)
            {
                switch(pbpEvent.ShotInformation.Type)
                {
                    case "2-POINT FG":
                    case "3-POINT FG":
                        return true;
                }
            }

            return false;
        }

        public static bool IsFreeThrow(this PlayByPlayEvent pbpEvent)
        {
            if (pbpEvent.IsAttemptedShot && pbpEvent.ShotInformation != null)
            {
                return pbpEvent.ShotInformation.Type == "FREETHROW";
            }

            return false;
        }
    }
}
