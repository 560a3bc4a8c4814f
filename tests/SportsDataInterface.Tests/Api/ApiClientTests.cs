/*
 * Tests the API repositories against recorded responses. Each test builds a repository, awaits its
 * calls, then checks two things: the parsed entities, and the requests the WebStandIn recorded.
 * The constructor points HttpClient.DefaultProxy at the WebStandIn, and Dispose puts the saved
 * proxy back. xUnit creates a new instance for each test, so each test has its own WebStandIn and
 * its own Requests.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ApiWrapper.Entities.NgssApi;
using ApiWrapper.Infrastructure.NgssApi;
using ApiWrapper.Infrastructure.RenlavanApi.Mlb;
using ApiWrapper.Infrastructure.RenlavanApi.Nba;
using ApiWrapper.Infrastructure.RenlavanApi.Wnba;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.Api
{
    /// <summary>
    /// The API clients' own rules (the plugins' tests take their ordinary calls): the hosts answered by the web
    /// stand-in from Api/Data.
    /// </summary>
    public sealed class ApiClientTests : IDisposable
    {
        /// <summary>
        /// Saved before the constructor body replaces it, because DefaultProxy is process-wide
        /// static state that later tests would otherwise inherit.
        /// </summary>
        private readonly IWebProxy _proxy = HttpClient.DefaultProxy;
        /// <summary>
        /// Responses are read from Api/Data under the test assembly's directory, so the response
        /// files must be copied to the output.
        /// </summary>
        private readonly WebStandIn _web = WebStandIn.Start(0, Path.Combine(AppContext.BaseDirectory, "Api", "Data"));

        public ApiClientTests() => HttpClient.DefaultProxy = _web.Proxy;

        public void Dispose()
        {
            // Restored before the WebStandIn is disposed, so no later HttpClient is left pointing
            // at a closed proxy.
            HttpClient.DefaultProxy = _proxy;
            _web.Dispose();
        }

        [Fact]
        public async Task MlbStandings_InSimulationMode_AskForThe2019RegularSeason()
        {
            // Asks for 2024 and PST, yet the path asserted below names 2019 and REG: in simulation
            // mode the repository replaces the season and type it was given.
            var standings = await new RenlavanMlbRepository("key", "simulation").GetStandingsAsync(2024, "PST");

            // Single also proves exactly one request was sent.
            var sent = _web.Requests.Single();
            Assert.Equal(("/mlb/simulation/v7/en/seasons/2019/REG/standings.json", "api_key=key"), (sent.Path, sent.Query));
            Assert.Equal("REG", standings.League.Season.SeasonType.Code);
            // Rank and Era pass through the converters, so Era's placeholder ends up in
            // DefaultValue instead of failing the parse.
            var team = standings.League.Season.Leagues[0].Divisions[0].Teams[0];
            Assert.Equal(1, team.Rank.Division);
            Assert.Equal("--", team.Era.DefaultValue);
        }

        [Fact]
        public async Task WnbaClient_AsksUnderItsLeague_SplitsNeedNoRequest()
        {
            var wnba = new RenlavanWnbaRepository("key");

            // The month and day appear unpadded in the asserted path, as 7/13.
            var game = (await wnba.GetDailyScheduleAsync(new DateTime(2024, 7, 13))).Games.Single();
            // Awaited before the request check below, whose Single proves the splits call sent
            // nothing.
            Assert.NotNull(await wnba.GetSplitsGameAsync(2024, "REG", "sr-ny"));

            Assert.Equal(("Aces", "Liberty"), (game.Away.Name, game.Home.Name));
            Assert.Equal("/wnba/production/v8/en/games/2024/7/13/schedule.json", _web.Requests.Single().Path);
        }

        [Theory]
        [InlineData("00", "NotFound", "no season")]
        [InlineData("10", "unspecified", "error")]
        public async Task NgssStandings_WithoutSuccessMeta_ThrowApiException(string leagueCode, string errorType, string message)
        {
            // Both league codes must end in ApiException rather than a parsed result; the
            // assertions below read its ErrorType and Message.
            var e = await Assert.ThrowsAsync<ApiException>(() => new NgssNbaRepository("ngss-key").GetStandingsAsync(leagueCode, "22024"));

            Assert.Equal(errorType, e.ErrorType);
            Assert.Equal(message, e.Message);
            // The NGSS key travels in an x-api-key header, not in the query as api_key does for
            // the Renlavan clients above.
            Assert.Equal("ngss-key", _web.Requests.Single().Headers["x-api-key"]);
        }

        [Fact]
        public async Task OfflineDemoDataKey_ServesEmbeddedResponses()
        {
            // With the offlineDemoData key every call is answered from embedded data; the final
            // Assert.Empty proves no request reached the WebStandIn.
            var mlb = new RenlavanMlbRepository("offlineDemoData");
            var nba = new RenlavanNbaRepository("offlineDemoData");
            var wnba = new RenlavanWnbaRepository("offlineDemoData");

            // Today's date is passed, and the fixed team names asserted below come back anyway.
            var mlbGame = (await mlb.GetDailyScheduleAsync(DateTime.Today)).Games[0];
            var nbaGame = (await nba.GetDailyScheduleAsync(DateTime.Today)).Games[0];

            Assert.Equal(("Mets", "Yankees"), (mlbGame.Away.Name, mlbGame.Home.Name));
            Assert.Equal(("Knicks", "Celtics"), (nbaGame.Away.Name, nbaGame.Home.Name));
            // The other responses the plugins ask for read from their own files.
            Assert.Equal(mlbGame.Id, (await mlb.GetGameExtendedSummaryAsync("any")).Game.Id);
            Assert.NotNull((await mlb.GetPlayByPlayAsync("any")).Game.Innings);
            Assert.Equal(2, (await mlb.GetStandingsAsync(2019, "REG")).League.Season.Leagues.Count);
            Assert.Equal(mlbGame.Id, (await mlb.GetLeagueScheduleAsync(2019, "REG")).Games[0].Id);
            Assert.Equal(mlbGame.Id, (await mlb.GetSeriesScheduleAsync(2019, "PST")).Series[0].Games[0].Id);
            Assert.Equal(nbaGame.Id, (await nba.GetGameSummaryAsync("any")).Id);
            Assert.NotNull((await nba.GetPlayByPlayAsync("any")).Periods);
            Assert.Equal(2, (await nba.GetStandingsAsync(2024, "REG")).Conferences[0].Divisions[0].Teams.Count);
            // The NBA plugin's WNBA league asks for the same four responses.
            var wnbaGame = (await wnba.GetDailyScheduleAsync(DateTime.Today)).Games[0];
            Assert.Equal(("Aces", "Liberty"), (wnbaGame.Away.Name, wnbaGame.Home.Name));
            Assert.Equal(wnbaGame.Id, (await wnba.GetGameSummaryAsync("any")).Id);
            Assert.NotNull((await wnba.GetPlayByPlayAsync("any")).Periods);
            Assert.Equal(2, (await wnba.GetStandingsAsync(2024, "REG")).Conferences.Count);
            Assert.Empty(_web.Requests);
        }
    }
}
