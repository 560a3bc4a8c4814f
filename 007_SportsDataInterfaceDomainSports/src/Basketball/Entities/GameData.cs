/*
 * Holds one basketball game's teams, shots, play-by-play, clock and period state. UpdateTotals is
 * the step that ties these together. It splits the game's shot list between the two teams and
 * marks each shot as home or away. It then has each team recompute its own totals, sets plus/minus
 * for each period and for the whole game, and finally copies the game points into HomeScore and
 * AwayScore. HomeTeam and AwayTeam must both be set before UpdateTotals is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class GameData: ScheduledGame, IGameData
    {
        public Team HomeTeam { get; set; }

        ITeam IGameData.HomeTeam => HomeTeam;

        public Team AwayTeam { get; set; }

        ITeam IGameData.AwayTeam => AwayTeam;

        public IEnumerable<PlayByPlayEvent> PlayByPlayEvents { get; set; }
        public int AwayScore { get; set; }
        public int HomeScore { get; set; }
        /// <summary>
        /// Read from PeriodRules, so changing the rules changes this value.
        /// </summary>
        public int NumberOfRegulationPeriods => this.PeriodRules.RegulationPeriods;
        public IEnumerable<ShotInformation> Shots { get; set; }
        public int Ties { get; set; }

        public void UpdateTotals()
        {
            // The Select changes the shared shot objects themselves by setting IsAway. ToList runs
            // it right away. When Shots is null, the team gets an empty list.
            AwayTeam.Shots = Shots?.Where(x => x.AttributionTeam == AwayTeam).Select(x =>
            {
                x.IsAway = true;
                return x;
            }).ToList() ?? new List<ShotInformation>();

            HomeTeam.Shots = Shots?.Where(x => x.AttributionTeam == HomeTeam).Select(x =>
            {
                x.IsAway = false;
                return x;
            }).ToList() ?? new List<ShotInformation>();

            // Rebuilds Shots as the away shots followed by the home shots. Any shot credited to
            // neither team is dropped from the game list here.
            Shots = AwayTeam.Shots.Concat(HomeTeam.Shots);

            // Runs before plus/minus, because plus/minus reads the Points these calls produce.
            HomeTeam.UpdateTotals();
            AwayTeam.UpdateTotals();

            // Plus is a side's own points and Minus is the opponent's points. For example, home 25
            // and away 20 in a period give home +25/-20 and away +20/-25.
            void UpdatePlusMinus(Performance performance, Performance otherPerformance)
            {
                performance.Plus = performance.Points;
                performance.Minus = otherPerformance.Points;

                otherPerformance.Plus = otherPerformance.Points;
                otherPerformance.Minus = performance.Points;
            }

            // Pairs periods by position, only up to the shorter list. Extra periods on one side
            // keep their earlier plus/minus values.
            var numPeriods = Math.Min(HomeTeam.Periods.Count(), AwayTeam.Periods.Count());
            for (var i = 0; i < numPeriods; i++)
            {
                var homePerformance = HomeTeam.Periods.Skip(i).First();
                var awayPerformance = AwayTeam.Periods.Skip(i).First();

                UpdatePlusMinus(homePerformance, awayPerformance);
            }

            UpdatePlusMinus(HomeTeam.GamePerformance, AwayTeam.GamePerformance);

            HomeScore = HomeTeam.GamePerformance.Points;
            AwayScore = AwayTeam.GamePerformance.Points;
        }

        public GameType GameType { get; set; } = GameType.RegularSeason;
        public TimeSpan GameClock { get; set; } = TimeSpan.FromSeconds(0);
        public TimeSpan ShotClock { get; set; } = TimeSpan.FromSeconds(0);
        public int PeriodNumber { get; set; } = 1;
        public PeriodRules PeriodRules { get; } = new();
        public string League { get; set; } = string.Empty;
        public bool ProvisionalLineups { get; set; } = false;
        public List<Official> Officials { get; } = new();
    }
}
