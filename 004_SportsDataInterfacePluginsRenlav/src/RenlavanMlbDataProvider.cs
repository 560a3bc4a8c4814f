/*
 * Offers the plugin's public entry points for game data, standings and daily schedules. Each
 * method builds a repository from the stored settings, awaits the API call, and passes the raw
 * response to a factory that returns domain entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Mlb.Responses;
using ApiWrapper.Infrastructure.RenlavanApi.Mlb;
using Settings = SportsDataInterface.Plugins.RenlavanMlb.Properties.Settings;
using DomainMlb = SportsDataInterface.Domain.Sports.Baseball.Entities;
using Factories = SportsDataInterface.Plugins.RenlavanMlb.Infrastructure.Factories;
using DomainCommon = SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Plugins.RenlavanMlb;

public class RenlavanMlbDataProvider
{
    public static async Task<DomainMlb.GameData> GetGameData(string gameId)
    {
        // Every call creates a new repository from the stored API key and key type. The summary
        // and the play-by-play are fetched one after the other, and the game factory needs both.
        var gameExtendedSummary = await new RenlavanMlbRepository(Settings.Default.RenlavanMlbApiKey, Settings.Default.RenlavanMlbApiKeyType, false).GetGameExtendedSummaryAsync(gameId);
        var playByPlay = await new RenlavanMlbRepository(Settings.Default.RenlavanMlbApiKey, Settings.Default.RenlavanMlbApiKeyType, false).GetPlayByPlayAsync(gameId);

        return Factories.GameDataFactory.Create(gameExtendedSummary, playByPlay);
    }

    public static async Task<DomainMlb.Standings.SeasonStandings> GetStandings(int seasonYear, string seasonTypeCode)
    {
        // Fetches standings for the given season year and season type code and hands them straight
        // to the standings factory.
        return Factories.SeasonStandingsFactory.Create(await new RenlavanMlbRepository(Settings.Default.RenlavanMlbApiKey, Settings.Default.RenlavanMlbApiKeyType, false).GetStandingsAsync(seasonYear, seasonTypeCode));
    }

    public static async Task<List<DomainCommon.ScheduledGame>> GetScheduledGames(DateTime dateTime)
    {
        // If the schedule response has no games list, an empty list is returned. Otherwise each
        // game is converted and the results are sorted by scheduled date and time.
        var games = (await new RenlavanMlbRepository(Settings.Default.RenlavanMlbApiKey, Settings.Default.RenlavanMlbApiKeyType, false).GetDailyScheduleAsync(dateTime)).Games;
        return games?.Select(Factories.ScheduledGameFactory.CreateScheduledGame).OrderBy(game => game.ScheduledDateTime).ToList() ?? [];
    }
}
