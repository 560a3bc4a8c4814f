/*
 * Holds the live state of one baseball game: inning, half and state, count, both teams, pitcher
 * and hitter ids alongside resolved Player objects, runners and play-by-play events. Scores come
 * from each team's TotalScore runs, and the hitting and pitching team are picked from
 * CurrentInningHalf. UpdateTotals passes the call to both teams, and GetWinner and GetLoser
 * compare the two derived scores.
 */
using System.Collections.Generic;

using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class GameData : ScheduledGame, IGameData
    {
        #region Public Properties
        public int CurrentInning { get; set; }
        public string CurrentInningHalf { get; set; }
        public string CurrentInningState { get; set; }
        public Team HomeTeam { get; set; }
        ITeam IGameData.HomeTeam => HomeTeam;

        public Team AwayTeam { get; set; }
        ITeam IGameData.AwayTeam => AwayTeam;

        /// <summary>
        /// Null runs count as 0, but AwayTeam and its TotalScore must be set or this throws
        /// NullReferenceException; HomeScore below has the same requirement.
        /// </summary>
        public int AwayScore => AwayTeam.TotalScore.Runs.GetValueOrDefault();
        public int HomeScore => HomeTeam.TotalScore.Runs.GetValueOrDefault();

        public string CurrentHitterId { get; set; }
        public string CurrentPitcherId { get; set; }
        public string WinningPitcherId { get; set; }
        public string LosingPitcherId { get; set; }
        public string SavePitcherId { get; set; }

        public Player CurrentPitcher { get; set; }
        public Player CurrentHitter { get; set; }

        public Player WinningPitcher { get; set; }
        public Player LosingPitcher { get; set; }
        public Player SavePitcher { get; set; }

        public Runners Runners { get; set; }
        /// <summary>
        /// Only "T" (top) makes the away team hit; any other value, including null or "B", picks
        /// the home team, unlike GetCurrentlyBattingTeam, which returns null for unknown halves.
        /// </summary>
        public Team CurrentHittingTeam => CurrentInningHalf == "T" ? AwayTeam : HomeTeam;
        public Team CurrentPitchingTeam => CurrentInningHalf == "T" ? HomeTeam : AwayTeam;
        public bool HasFinalPitchingInformation { get; set; } = false;
        public GameType GameType { get; set; } = GameType.RegularSeason;

        public List<PlayByPlayEvent> PlayByPlayEvents { get; set; } = new List<PlayByPlayEvent>();
        public int NumberOfRegulationInnings { get; set; } = 9;
        public string Duration { get; set; } = string.Empty;
        #endregion
        #region Public Properties
        public int CountBalls { get; set; } = 0;
        public int CountStrikes { get; set; } = 0;
        public int CountOuts { get; set; } = 0;
        #endregion
        #region Public Methods
        /// <summary>
        /// Both teams must be assigned before calling; home is updated first, then away.
        /// </summary>
        public void UpdateTotals()
        {
            HomeTeam.UpdateTotals();
            AwayTeam.UpdateTotals();
        }

        /// <summary>
        /// Strict comparison, so a tie such as 3-3 returns AwayTeam.
        /// </summary>
        public Team GetWinner() => 
            HomeScore > AwayScore ? HomeTeam : AwayTeam;

        /// <summary>
        /// On a tie this also returns AwayTeam, so with a 3-3 score GetWinner and GetLoser return
        /// the same team and callers need to test for a tie first.
        /// </summary>
        public Team GetLoser() => 
            HomeScore < AwayScore ? HomeTeam : AwayTeam;
        #endregion

    }
}
