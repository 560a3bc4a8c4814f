/*
 * Ranks a group of players in eleven box-score categories and exposes each ranking as an indexed
 * token array. Each lookup maps every entry to a LeaderEntryStat for one category through
 * CreatePlayerLeaderStat, sorts that list by LeaderEntryStat's own ordering, and then picks one
 * position with a 1-based index. Nothing is cached: every token read enumerates the players and
 * sorts again, so the order reflects whatever the entries hold at that moment.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class LeadersInGroupTokenizer : BaseTokenizer
    {
        /// <summary>
        /// The enumerable is stored as given, so if it is a lazy query it runs again on every
        /// lookup.
        /// </summary>
        private IEnumerable<LeaderEntry> _players;


        public LeadersInGroupTokenizer(IEnumerable<LeaderEntry> players)
        {
            _players = players;
        }

        public IEnumerable<LeaderEntryStat> GetLeadersByCategory(string category)
        {
            // A null _players makes Select throw. List.Sort with no comparer relies on
            // LeaderEntryStat's own ordering and is not stable, so players tied on a value may
            // swap places between lookups.
            var players = _players.Select(p => CreatePlayerLeaderStat(p, category)).ToList();
            players.Sort();
            return players;
        }

        private LeaderEntryStat CreatePlayerLeaderStat(LeaderEntry entry, string category)
        {
            var player = entry.Player;
            int value;
            string statistic = string.Empty;

            // Labels must match exactly, case and spaces included. Each label is paired with a
            // lowercase key equal to the name of the token array that reads it, for example
            // "Personal Fouls" gives "personalfouls".
            switch (category)
            {
                case "Points":
                    statistic = "points";
                    value = player.GamePerformance.Points;
                    break;
                case "Assists":
                    statistic = "assists";
                    value = player.GamePerformance.Assists;
                    break;
                case "Rebounds":
                    statistic = "rebounds";
                    value = player.GamePerformance.Rebounds;
                    break;
                case "Steals":
                    statistic = "steals";
                    value = player.GamePerformance.Steals;
                    break;
                case "Blocks":
                    statistic = "blocks";
                    value = player.GamePerformance.Blocks;
                    break;
                case "Turnovers":
                    statistic = "turnovers";
                    value = player.GamePerformance.Turnovers;
                    break;
                case "Personal Fouls":
                    statistic = "personalfouls";
                    value = player.GamePerformance.PersonalFouls;
                    break;
                case "Bench Points":
                    statistic = "benchpoints";
                    value = player.GamePerformance.BenchPoints;
                    break;
                case "Field Goals (Made)":
                    statistic = "fgm";
                    value = player.GamePerformance.FieldGoalsMade;
                    break;
                case "Three Pointers (Made)":
                    statistic = "3pm";
                    value = player.GamePerformance.ThreePointsMade;
                    break;
                case "Free Throws (Made)":
                    statistic = "ftm";
                    value = player.GamePerformance.FreeThrowsMade;
                    break;
                // Any other label gives an empty key and a value of 0 for every player, so the
                // ranking carries no information.
                default:
                    value = 0;
                    break;
            }

            // The entry travels with its label, key and value, so each ranked item still reaches
            // its player.
            return new LeaderEntryStat(entry, category, statistic, value);
        }


        // Arrays
        [TokenArray("points", @"^points(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetPointsLeader(Match match)
        {
            // Token indexes are 1-based, so "points1" reads element 0 of the sorted list. An index
            // of 0 or past the number of players returns null.
            int index = int.Parse(match.Groups["index"].Value);
            var leaders = GetLeadersByCategory("Points").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("points")]
        public IEnumerable<string> GetPointsCategoryElements()
        {
            // Always advertises five ranks whatever the player count, so a group with fewer than
            // five players lists names that read as empty.
            for (int i = 1; i <= 5; i++)
                yield return $"points{i:0}";
        }





        // Arrays
        [TokenArray("assists", @"^assists(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetAssistsLeader(Match match)
        {
            // Since the pattern allows digits only, the one parse failure is a number too large
            // for int, which throws instead of returning null.
            int index = int.Parse(match.Groups["index"].Value);
            // This label must match the "Assists" case in CreatePlayerLeaderStat; a label that
            // misses would rank every player at 0.
            var leaders = GetLeadersByCategory("Assists").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("assists")]
        public IEnumerable<string> GetAssistsCategoryElements()
        {
            // Only five names are listed, even though the lookup accepts any index up to the
            // player count, so "assists6" resolves in a larger group but is never advertised.
            for (int i = 1; i <= 5; i++)
                yield return $"assists{i:0}";
        }

        // Arrays
        [TokenArray("rebounds", @"^rebounds(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetReboundsLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            // The whole ranking is built and sorted just to read one entry, so a template showing
            // five ranks sorts five times.
            var leaders = GetLeadersByCategory("Rebounds").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("rebounds")]
        public IEnumerable<string> GetReboundsCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"rebounds{i:0}";
        }

        // Arrays
        [TokenArray("steals", @"^steals(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetStealsLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            var leaders = GetLeadersByCategory("Steals").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("steals")]
        public IEnumerable<string> GetStealsCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"steals{i:0}";
        }

        // Arrays
        [TokenArray("blocks", @"^blocks(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetBlocksLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            var leaders = GetLeadersByCategory("Blocks").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("blocks")]
        public IEnumerable<string> GetBlocksCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"blocks{i:0}";
        }

        // Arrays
        [TokenArray("turnovers", @"^turnovers(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetTurnoversLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            // Turnovers and personal fouls go through the same sort as points, so whether a high
            // count ranks first is decided by LeaderEntryStat alone, not per category.
            var leaders = GetLeadersByCategory("Turnovers").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("turnovers")]
        public IEnumerable<string> GetTurnoversCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"turnovers{i:0}";
        }

        // Arrays
        [TokenArray("personalfouls", @"^personalfouls(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetPersonalFoulsLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            var leaders = GetLeadersByCategory("Personal Fouls").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("personalfouls")]
        public IEnumerable<string> GetPersonalFoulsCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"personalfouls{i:0}";
        }


        // Arrays
        [TokenArray("benchpoints", @"^benchpoints(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetBenchPointsLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            var leaders = GetLeadersByCategory("Bench Points").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("benchpoints")]
        public IEnumerable<string> GetBenchPointsCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"benchpoints{i:0}";
        }

        // Arrays
        [TokenArray("fgm", @"^fgm(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetFieldGoalsMadeLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            // The label includes the parentheses and spaces of the "Field Goals (Made)" case; its
            // key is "fgm".
            var leaders = GetLeadersByCategory("Field Goals (Made)").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("fgm")]
        public IEnumerable<string> GetFieldGoalsMadeCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"fgm{i:0}";
        }



        // Arrays
        [TokenArray("ftm", @"^ftm(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetFreeThrowsMadeLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            var leaders = GetLeadersByCategory("Free Throws (Made)").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("ftm")]
        public IEnumerable<string> GetFreeThrowsMadeCategoryElements()
        {
            for (int i = 1; i <= 5; i++)
                yield return $"ftm{i:0}";
        }

        // Arrays
        [TokenArray("3pm", @"^3pm(?'index'\d+)$")]
        public PlayerLeaderStatTokenizer GetThreePointsMadeLeader(Match match)
        {
            int index = int.Parse(match.Groups["index"].Value);
            // Here the label is "Three Pointers (Made)" while both the key and the token name are
            // "3pm", so the label has to stay in step with the switch case.
            var leaders = GetLeadersByCategory("Three Pointers (Made)").ToList();
            if (index < 1 || index > leaders.Count)
                return null;
            return new PlayerLeaderStatTokenizer(leaders[index - 1]);
        }

        [TokenArrayElements("3pm")]
        public IEnumerable<string> GetThreePointsMadeCategoryElements()
        {
            // The pattern reads the digits after the "3pm" prefix, so "3pm1" means index 1, not
            // 31.
            for (int i = 1; i <= 5; i++)
                yield return $"3pm{i:0}";
        }
    }
}
