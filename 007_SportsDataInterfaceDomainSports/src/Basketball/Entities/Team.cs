/*
 * Holds one team's state in a game: metadata, players, per-period performances, shots and counters
 * such as timeouts and fouls, plus season and postseason history. Derived totals are not kept in
 * sync automatically. UpdateTotals must run after players, periods or shots change. It refreshes
 * each player's performance and shot list, rebuilds Periods from the players' periods, and then
 * rebuilds GamePerformance from those Periods. Until then, GetPerformance for the full range
 * returns the previous cached value.
 */
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using System.Collections.Generic;
using System.Linq;
using ITeam = SportsDataInterface.Domain.Sports.Common.Entities.Interfaces.ITeam;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class Team : ITeam, IGameEntity, ISeasonPerformer, IPerformer
    {
        public GameData GameData { get; set; } = null;

        /// <summary>
        /// Setting this through IGameEntity with an object that is not a basketball GameData stores
        /// null, because of the as cast.
        /// </summary>
        IGameData IGameEntity.GameData
        {
            get => GameData;
            set => GameData = value as GameData;
        }

        /// <summary>
        /// Null whenever Metadata is null.
        /// </summary>
        public string Id => Metadata?.Id;

        public string SourceId { get; set; } = string.Empty;

        public string SourceName { get; set; } = string.Empty;

        public bool HasRosterMapping { get; set; } = false;

        public string RosterName { get; set; } = string.Empty;

        public string RosterId { get; set; } = string.Empty;

        /// <summary>
        /// Nullable, but they start at 0, so WinRatio gets numbers unless a caller sets null.
        /// </summary>
        public int? Wins { get; set; } = 0;

        public int? Losses { get; set; } = 0;

        public double WinRatio => SportUtils.GetWinRatio(Wins, Losses);

        public ITeamMetadata Metadata { get; set; } = null;

        public IEnumerable<Player> Players { get; set; } = null;

        IEnumerable<IPlayer> ITeam.Players => Players;

        public IEnumerable<Performance> Periods { get; set; } = Enumerable.Empty<Performance>();

        public Performance GamePerformance { get; private set; }

        /// <summary>
        /// Entries are matched to Periods by position, not by period number, in UpdatePeriods.
        /// Their sum also goes into GamePerformance.
        /// </summary>
        public List<int> TurnoversByPeriod { get; } = new List<int>();

        public List<int> ReboundsByPeriod { get; } = new List<int>();

        public int TimeoutsRemaining { get; set; } = 0;

        public int TimeoutsShortRemaining { get; set; } = 0;

        public int ChallengesRemaining { get; set; } = 0;

        public int FoulsToGive { get; set; } = 0;

        public int Fouls { get; set; } = 0;

        public bool InBonus { get; set; } = false;

        public int LeadChanges { get; set; } = 0;

        public int LargestLead { get; set; } = 0;

        public Player LastShotPlayer => LastShot?.AttributionPlayer;

        public ShotInformation LastShot
        {
            get { return Shots.LastOrDefault(x => x.AttributionPlayer != null); }
        }

        /// <summary>
        /// This has no default, so it must be set before LastShot, LastShotPlayer or UpdateTotals
        /// is used.
        /// </summary>
        public IEnumerable<ShotInformation> Shots { get; set; }

        public HistoricalPerformance SeasonPerformance { get; set; } = new HistoricalPerformance();

        public HistoricalPerformance PostseasonPerformance { get; set; } = new HistoricalPerformance();

        /// <summary>
        /// Built from the current Periods, so UpdatePeriods must run first. Turnover and rebound
        /// totals come from the per-period lists.
        /// </summary>
        public void UpdateGamePerformance()
        {
            GamePerformance = new Performance(Periods)
            {
                Turnovers = TurnoversByPeriod.Sum(),
                TeamRebounds = ReboundsByPeriod.Sum()
            };
        }

        /// <summary>
        /// Get the combined performance of the periods in the given range.
        /// </summary>
        /// <param name="minimumPeriod">First period to include.</param>
        /// <param name="maximumPeriod">Last period to include.</param>
        /// <returns>The performance over the selected periods.</returns>
        public Performance GetPerformance(int minimumPeriod, int maximumPeriod)
        {
            // The full range returns the cached GamePerformance, which is null until
            // UpdateGamePerformance has run. Any other range, such as 1 to 4, builds a new
            // Performance from periods 1 to 4, leaving out periods with no number.
            if (minimumPeriod == 1 && maximumPeriod == int.MaxValue)
            {
                return GamePerformance;
            }

            var filteredPeriods = Periods
            .Where(period => period.Period.HasValue)
            .Where(period => period.Period.Value >= minimumPeriod)
            .Where(period => period.Period.Value <= maximumPeriod);

            return new Performance(filteredPeriods);
        }

        public void UpdatePeriods()
        {
            var updatedPeriods = new List<Performance>();
            // Flattens every player's numbered periods and groups them by period number in
            // ascending order, so each group yields one team Performance for that period.
            var playerPeriods = Players.SelectMany(player => player.Periods)
                .Where(period => period.Period.HasValue);
            var groupedPeriods = playerPeriods.GroupBy(period => period.Period.Value)
                .OrderBy(periodGroup => periodGroup.Key);
            foreach (var periodGroup in groupedPeriods)
            {
                var period = new Performance(periodGroup)
                {
                    Period = periodGroup.Key,
                    RegulationPeriod = periodGroup.First().RegulationPeriod
                };
                updatedPeriods.Add(period);
            }
            Periods = updatedPeriods;

            // Turnovers are assigned by position in the sorted Periods. Example: periods 1, 2 and
            // 3 with turnovers [2, 5] give period 1 the value 2, period 2 the value 5, and leave
            // period 3 unchanged. More list entries than periods make ElementAt throw
            // ArgumentOutOfRangeException.
            for (int i = 0; i < TurnoversByPeriod.Count; i++)
            {
                Periods.ElementAt(i).Turnovers = TurnoversByPeriod[i];
            }

            // Team rebounds follow the same positional rule and limit as the turnovers.
            for (int i = 0; i < ReboundsByPeriod.Count; i++)
            {
                Periods.ElementAt(i).TeamRebounds = ReboundsByPeriod[i];
            }
        }

        public void UpdateTotals()
        {
            foreach (var player in Players)
            {
                // Player totals are refreshed first, so the team periods built afterwards use
                // current player data.
                player.UpdateGamePerformance();

                // Each player gets a lazy filter over the team's Shots sequence as it is now. It
                // reflects later changes to that same sequence, but not a later replacement of
                // Team.Shots.
                player.Shots = Shots.Where(x => x.AttributionPlayer == player);
            }
            // Periods must be rebuilt before UpdateGamePerformance, because the game performance
            // is built from them.
            UpdatePeriods();
            UpdateGamePerformance();
        }
    }
}
