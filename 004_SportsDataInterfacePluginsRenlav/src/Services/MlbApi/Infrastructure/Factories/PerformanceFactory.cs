/*
 * Copies batting and pitching counters from a source stats object into a new domain Performance.
 * Both PlayerFactory calls, the per-game one and the season one, go through the same method, so
 * every counter mapping lives in one place. The result is never null: a missing stats object, or a
 * missing batting or pitching section, leaves that side of the Performance at its defaults.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.Infrastructure.Factories
{
    public static class PerformanceFactory
    {
        /// <summary>
        /// Null stats is accepted and yields a default Performance, because the null-conditional
        /// reads make both batting and pitching null. Each section is copied field by field; a few
        /// fields are renamed on the way, for example RBI goes to RunsBattedIn, SacBunts to
        /// SacrificeHits and AirOuts to FlyOuts.
        /// </summary>
        public static Performance CreatePerformance(Stats stats)
        {
            var performance = new Performance();
            var batting = stats?.Batting;
            var pitching = stats?.Pitching;

            // The batting block runs only when the stats include batting, so a pitcher with no
            // plate appearances keeps default hitting values.
            if (batting != null)
            {
                performance.Hitting.PlateAppearances = batting.PlateAppearances;
                performance.Hitting.AtBats = batting.AtBats;
                performance.Hitting.HitsMade = batting.Hits;
                performance.Hitting.HomeRuns = batting.HomeRuns;
                performance.Hitting.RunsBattedIn = batting.RBI;
                performance.Hitting.Runs = batting.Runs;
                performance.Hitting.StolenBases = batting.StolenBases;
                performance.Hitting.BaseOnBalls = batting.BaseOnBalls;
                performance.Hitting.IntentionalBaseOnBalls = batting.IntentionalWalks;
                performance.Hitting.Strikeouts = batting.StrikeOuts;
                performance.Hitting.HitByPitch = batting.HitByPitch;
                performance.Hitting.SacrificeFlies = batting.SacFlies;
                performance.Hitting.SacrificeHits = batting.SacBunts;
                performance.Hitting.Doubles = batting.Doubles;
                performance.Hitting.Triples = batting.Triples;
                performance.Hitting.GroundIntoDoublePlays = batting.GroundIntoDoublePlay;
                performance.Hitting.GamesPlayed = batting.GamesPlayed;
            }

            // The pitching block runs on its own, so a player can have both sections filled, only
            // one, or neither.
            if (pitching != null)
            {
                // Balls and Strikes are the pitch totals; PitchesThrown becomes PitchCount.
                performance.Pitching.TotalBallsThrown = pitching.Balls;
                performance.Pitching.TotalStrikesThrown = pitching.Strikes;
                performance.Pitching.PitchCount = pitching.PitchesThrown;
                performance.Pitching.BaseOnBalls = pitching.BaseOnBalls;
                performance.Pitching.IntentionalBaseOnBalls = pitching.IntentionalWalks;
                performance.Pitching.StrikeoutsPitched = pitching.StrikeOuts;
                performance.Pitching.EarnedRuns = pitching.EarnedRuns;
                performance.Pitching.Hits = pitching.Hits;
                performance.Pitching.Runs = pitching.Runs;
                performance.Pitching.OutsPitched = pitching.Outs;
                performance.Pitching.AtBatsAgainst = pitching.AtBats;
                performance.Pitching.BattersFaced = pitching.BattersFaced;
                performance.Pitching.GroundOuts = pitching.GroundOuts;
                performance.Pitching.FlyOuts = pitching.AirOuts;
                performance.Pitching.GamesPlayed = pitching.GamesPlayed;
                performance.Pitching.Wins = pitching.Wins;
                performance.Pitching.Losses = pitching.Losses;
                performance.Pitching.Saves = pitching.Saves;
                performance.Pitching.SaveOpportunities = pitching.SaveOpportunities;
            }

            return performance;
        }
    }
}
