using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    /// <summary>
    /// Baseball team for one game: metadata, roster, lineup, per-inning scores, game performances
    /// and season standings figures.
    /// </summary>
    public class Team : ITeam, IGameEntity, ISplitPerformer
    {
        /// <summary>
        /// Get or Set metadata.
        /// </summary>
        public ITeamMetadata Metadata { get; set; } = null;

        /// <summary>
        /// Get or Set all players.
        /// </summary>
        public IEnumerable<Player> Players { get; set; } = null;

        /// <summary>
        /// Get or Set the team lineup.
        /// </summary>
        public Lineup Lineup { get; set; } = null;

        #region ITeam

        /// <summary>
        /// ITeam view of the same Players sequence; it is null while Players is unset.
        /// </summary>
        IEnumerable<IPlayer> ITeam.Players { get { return Players; } }

        #endregion

        #region IGameEntity

        public GameData GameData { get; set; } = null;

        /// <summary>
        /// Setting through IGameEntity keeps only a GameData; any other IGameData implementation is
        /// stored as null.
        /// </summary>
        IGameData IGameEntity.GameData { get { return this.GameData; } set { GameData = value as GameData; } }

        #endregion

        /// <summary>
        /// Get the team's identifier.
        /// </summary>
        public string Id => Metadata?.Id;

        /// <summary>
        /// Get the players in the first lineup slot.
        /// </summary>
        public IEnumerable<Player> Pitchers
        {
            get
            {
                // Only the first lineup slot is read. A missing or empty lineup gives an empty
                // sequence, never null.
                return Lineup == null || Lineup.Slots.Count == 0 ? Enumerable.Empty<Player>() : Lineup.Slots[0].Players.Select(x => x.Player);
            }
        }

        /// <summary>
        /// Overall team game performance
        /// </summary>
        public Performance GamePerformance { get; set; } = new Performance();

        /// <summary>
        /// Overall team game performance with men on base with runners in scoring position (ex. 2nd or 3rd base)
        /// </summary>
        public Performance GameRispPerformance { get; set; } = new Performance();

        /// <summary>
        /// Overall team game performance with men on base with 2 outs and runners in scoring position (ex. 2nd or 3rd base)
        /// </summary>
        public Performance GameRispTwoOutsPerformance { get; set; } = new Performance();

        /// <summary>
        /// Get or Set a list of all <see cref="Score"/> by inning.
        /// </summary>
        public List<Score> ScoresByInning { get; set; }

        /// <summary>
        /// Set only by UpdateTotals, so it stays null until that method has run once.
        /// </summary>
        public Score TotalScore { get; private set; }

        public int LeftOnBase { get; set; }

        /// <summary>
        /// Fills in the total statistics for all player and pitcher statistics.
        /// </summary>
        public void UpdateTotals()
        {
            // Each total is replaced with a fresh aggregate of the players, so calling this again
            // does not double-count.
            GamePerformance = new Performance(Players?.Select(x => x.GamePerformance));
            GameRispPerformance = new Performance(Players?.Select(x => x.GameRispPerformance));
            GameRispTwoOutsPerformance = new Performance(Players?.Select(x => x.GameRispTwoOutsPerformance));

            // Innings with no value are skipped, e.g. runs 1, null, 2 sum to 3. LeftOnBase is
            // copied from the team, not summed by inning. ScoresByInning must be set before this
            // runs.
            TotalScore = new Score
            {
                Runs = ScoresByInning.Select(x => x.Runs).Where(r => r.HasValue).Sum(r => r.Value),
                Hits = ScoresByInning.Select(x => x.Hits).Where(r => r.HasValue).Sum(r => r.Value),
                Errors = ScoresByInning.Select(x => x.Errors).Where(r => r.HasValue).Sum(r => r.Value),
                LeftOnBase = LeftOnBase
            };
        }

        /// <summary>
        /// Get or Set the team's probable pitcher.
        /// </summary>
        public Player ProbablePitcher { get; set; }

        /// <summary>
        /// The player currently pitching for this team.
        /// </summary>
        public Player CurrentPitcher { get; set; }

        /// <summary>
        /// Get or Set this team's preferred source identifier.
        /// </summary>
        public string SourceId { get; set; } = string.Empty;
        /// <summary>
        /// Get or Set this team's preferred source name.
        /// </summary>
        public string SourceName { get; set; } = string.Empty;

        /// <summary>
        /// Is this team's name a roster name?
        /// </summary>
        public bool HasRosterMapping { get; set; } = false;
        /// <summary>
        /// If this team's name is a roster name, what is its string name.
        /// </summary>
        public string RosterName { get; set; } = string.Empty;
        /// <summary>
        /// If this team's name is a roster name, what is its Id.
        /// </summary>
        public string RosterId { get; set; } = string.Empty;

        /// <summary>
        /// Get this team's split performances.
        /// </summary>
        public IEnumerable<SplitPerformance> SplitPerformances { get => _splitPerformances; }
        private List<SplitPerformance> _splitPerformances = new List<SplitPerformance>();

        /// <summary>
        /// Get the score within the bounds the minimum and maximum inning (inclusive).
        /// </summary>
        /// <param name="minimumInning">Use 1 to set no lower bound.</param>
        /// <param name="maximumInning">Use <see cref="int.MaxValue"/> to set no upper bound.</param>
        /// <returns></returns>
        public Score GetScore(int minimumInning, int maximumInning)
        {
            // The full range returns the cached TotalScore, which reflects the last UpdateTotals
            // call rather than the current per-inning list.
            if (minimumInning == 1 && maximumInning == int.MaxValue)
            {
                return TotalScore;
            }
            else
            {
                // Innings without a number never fall in a bounded range; e.g. 7..9 keeps innings
                // 7, 8 and 9.
                var periods = ScoresByInning
                    .Where(period => period.InningNumber.HasValue)
                    .Where(period => period.InningNumber.Value >= minimumInning)
                    .Where(period => period.InningNumber.Value <= maximumInning);
                return new Score(periods);
            }
        }

        /// <summary>
        /// Adds or overwrites this team's performance for a split performance with a given type.
        /// </summary>
        /// <param name="splitPerformance"></param>
        public void SetSplitPerformance(SplitPerformance splitPerformance)
        {
            // Removing first keeps at most one entry per split type; the new entry goes to the end
            // of the list.
            _splitPerformances.RemoveAll(x => x.SplitType == splitPerformance.SplitType);
            _splitPerformances.Add(splitPerformance);
        }

        #region Standings

        /// <summary>
        /// The number of wins for this season
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _wins = default(int?);
        public int? Wins { get { return this._wins; } set { this._wins = value; } }

        /// <summary>
        /// Get or Set the number of losses for this season
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _losses = default(int?);
        public int? Losses { get { return this._losses; } set { this._losses = value; } }

        /// <summary>
        /// Get the win ratio computed from wins and losses.
        /// </summary>
        public double WinRatio { get { return SportUtils.GetWinRatio(this.Wins, this.Losses); } }

        #endregion
    }
}
