/*
 * Converts API hitting statistics into the domain HittingPerformance entity. One method reads
 * per-game totals and the other reads season-to-date totals. Both copy the same seventeen counters
 * field for field, so game and season figures line up one to one.
 */
using DomainMlb = SportsDataInterface.Domain.Sports.Baseball.Entities;
using Mlb = ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories;

/// <summary>
/// Holds no state, and callers use only its static methods.
/// </summary>
internal class HittingPerformanceFactory
{
    #region public static methods

    /// <summary>
    /// Builds a performance from per-game totals. The nested groups Onbase, Runs, Steal, Outs and
    /// Games are read without null checks, so they must be present. Any missing counter inside them
    /// becomes its default value through GetValueOrDefault.
    /// </summary>
    public static DomainMlb.HittingPerformance CreateGameHittingPerformance(Mlb.StatisticsOverall apiHittingStats)
    {
        // Hits, home runs, doubles, triples, walks and hit-by-pitch come from the Onbase group.
        // Strikeouts, sacrifice flies, sacrifice hits and double plays come from Outs, and
        // GamesPlayed comes from Games.Play.
        return new DomainMlb.HittingPerformance
        {
            PlateAppearances = apiHittingStats.Ap.GetValueOrDefault(),
            AtBats = apiHittingStats.Ab.GetValueOrDefault(),
            HitsMade = apiHittingStats.Onbase.H.GetValueOrDefault(),
            HomeRuns = apiHittingStats.Onbase.Hr.GetValueOrDefault(),
            RunsBattedIn = apiHittingStats.Rbi.GetValueOrDefault(),
            Runs = apiHittingStats.Runs.Total.GetValueOrDefault(),
            StolenBases = apiHittingStats.Steal.Stolen.GetValueOrDefault(),
            BaseOnBalls = apiHittingStats.Onbase.Bb.GetValueOrDefault(),
            IntentionalBaseOnBalls = apiHittingStats.Onbase.Ibb.GetValueOrDefault(),
            Strikeouts = apiHittingStats.Outs.Ktotal.GetValueOrDefault(),
            HitByPitch = apiHittingStats.Onbase.Hbp.GetValueOrDefault(),
            SacrificeFlies = apiHittingStats.Outs.Sacfly.GetValueOrDefault(),
            SacrificeHits = apiHittingStats.Outs.Sachit.GetValueOrDefault(),
            Doubles = apiHittingStats.Onbase.D.GetValueOrDefault(),
            Triples = apiHittingStats.Onbase.T.GetValueOrDefault(),
            GroundIntoDoublePlays = apiHittingStats.Outs.Gidp.GetValueOrDefault(),
            GamesPlayed = apiHittingStats.Games.Play.GetValueOrDefault()
        };
    }
    /// <summary>
    /// Does the same mapping as the per-game method but over season-to-date statistics. Its nested
    /// groups must likewise be non-null, and missing counters likewise fall back to their defaults.
    /// </summary>
    public static DomainMlb.HittingPerformance CreateSeasonHittingPerformance(Mlb.Seasontd apiHittingStats)
    {
        // Every assignment here must match the per-game version, or game and season values will
        // come from different sources.
        return new DomainMlb.HittingPerformance
        {
            PlateAppearances = apiHittingStats.Ap.GetValueOrDefault(),
            AtBats = apiHittingStats.Ab.GetValueOrDefault(),
            HitsMade = apiHittingStats.Onbase.H.GetValueOrDefault(),
            HomeRuns = apiHittingStats.Onbase.Hr.GetValueOrDefault(),
            RunsBattedIn = apiHittingStats.Rbi.GetValueOrDefault(),
            Runs = apiHittingStats.Runs.Total.GetValueOrDefault(),
            StolenBases = apiHittingStats.Steal.Stolen.GetValueOrDefault(),
            BaseOnBalls = apiHittingStats.Onbase.Bb.GetValueOrDefault(),
            IntentionalBaseOnBalls = apiHittingStats.Onbase.Ibb.GetValueOrDefault(),
            Strikeouts = apiHittingStats.Outs.Ktotal.GetValueOrDefault(),
            HitByPitch = apiHittingStats.Onbase.Hbp.GetValueOrDefault(),
            SacrificeFlies = apiHittingStats.Outs.Sacfly.GetValueOrDefault(),
            SacrificeHits = apiHittingStats.Outs.Sachit.GetValueOrDefault(),
            Doubles = apiHittingStats.Onbase.D.GetValueOrDefault(),
            Triples = apiHittingStats.Onbase.T.GetValueOrDefault(),
            GroundIntoDoublePlays = apiHittingStats.Outs.Gidp.GetValueOrDefault(),
            GamesPlayed = apiHittingStats.Games.Play.GetValueOrDefault()
        };
    }

    #endregion
}
