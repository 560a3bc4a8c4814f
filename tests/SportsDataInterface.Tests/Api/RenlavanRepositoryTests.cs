using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ApiWrapper.Infrastructure.RenlavanApi.Mlb;
using ApiWrapper.Infrastructure.RenlavanApi.Nba;
using Xunit;

namespace SportsDataInterface.Tests.Api
{
    public class RenlavanRepositoryTests
    {
        private class LocalMlbRepository : RenlavanMlbRepository
        {
            private readonly string _url;
            public LocalMlbRepository(string url, string apiMode) : base("key", apiMode) { _url = url; }
            protected override string BaseUrl => _url;
        }

        private class LocalNbaRepository : RenlavanNbaRepository
        {
            private readonly string _url;
            public LocalNbaRepository(string url) : base("key") { _url = url; }
            protected override string BaseUrl => _url;
        }

        [Fact]
        public async Task MlbPlayByPlay_MapsAtBatsAndCounts()
        {
            const string json = @"{""game"":{""id"":""g1"",""innings"":[{""number"":1,""halfs"":[{""half"":""T"",""events"":[
                {""at_bat"":{""hitter_id"":""h1"",""pitcher_id"":""p1"",""events"":[{""count"":{""balls"":1,""strikes"":2,""outs"":0}}]}}]}]}]}}";
            using var server = new LocalHttpServer(new Dictionary<string, string> { ["/games/g1/pbp.json"] = json });

            var pbp = await new LocalMlbRepository(server.Url, "production").GetPlayByPlayAsync("g1");

            Assert.Equal("/games/g1/pbp.json?api_key=key", server.Requests[0]);
            var atBat = pbp.Game.Innings[0].Halfs[0].Events[0].AtBat;
            Assert.Equal("h1", atBat.HitterId);
            Assert.Equal(2, atBat.Events[0].Count.Strikes);
        }

        [Fact]
        public async Task MlbStandings_InSimulationMode_AskForThe2019RegularSeason()
        {
            const string json = @"{""league"":{""season"":{""id"":""s"",""year"":2019,""type"":""REG"",""leagues"":[{""id"":""AL"",
                ""divisions"":[{""id"":""E"",""teams"":[{""id"":""t1"",""rank"":{""division"":1,""league"":2},""era"":""--""}]}]}]}}}";
            using var server = new LocalHttpServer(new Dictionary<string, string> { ["/seasons/2019/REG/standings.json"] = json });

            var standings = await new LocalMlbRepository(server.Url, "simulation").GetStandingsAsync(2024, "PST");

            Assert.Equal("/seasons/2019/REG/standings.json?api_key=key", server.Requests[0]);
            Assert.Equal("REG", standings.League.Season.SeasonType.Code);
            var team = standings.League.Season.Leagues[0].Divisions[0].Teams[0];
            Assert.Equal(1, team.Rank.Division);
            Assert.Equal("--", team.Era.DefaultValue);
        }

        [Fact]
        public async Task NbaGameSummary_MapsTeamsPlayersAndOfficials()
        {
            const string json = @"{""id"":""g1"",""reference"":""0022400001"",""scheduled"":""2024-10-22T23:30:00Z"",""status"":""closed"",
                ""clock_decimal"":""00:00"",""quarter"":4,""venue"":{""name"":""Garden"",""city"":""Boston""},
                ""home"":{""id"":""h"",""name"":""Celtics"",""points"":110,""record"":{""wins"":1,""losses"":0},
                    ""players"":[{""id"":""p1"",""active"":true,""statistics"":{""periods"":[{""type"":""REG"",""sequence"":1,""points"":8}]}}]},
                ""away"":{""id"":""a"",""name"":""Knicks"",""points"":100},""officials"":[{""id"":""o1"",""number"":""7""}]}";
            using var server = new LocalHttpServer(new Dictionary<string, string> { ["/games/g1/summary.json"] = json });

            var summary = await new LocalNbaRepository(server.Url).GetGameSummaryAsync("g1");

            Assert.Equal("/games/g1/summary.json?api_key=key", server.Requests[0]);
            Assert.Equal(new DateTime(2024, 10, 22, 23, 30, 0), summary.Scheduled.Value.ToUniversalTime());
            Assert.Equal(4, summary.Quarter);
            Assert.Equal(1, summary.Home.Record.Wins);
            Assert.Equal(8, summary.Home.Players[0].Statistics.Periods[0].Points);
            Assert.Equal(100, summary.Away.Points);
            Assert.Equal("7", summary.Officials[0].Number);
        }

        [Fact]
        public async Task HttpErrorStatus_Throws()
        {
            using var server = new LocalHttpServer(new Dictionary<string, string>());

            await Assert.ThrowsAsync<HttpRequestException>(() => new LocalNbaRepository(server.Url).GetDailyScheduleAsync(new DateTime(2024, 10, 22)));
            Assert.Equal("/games/2024/10/22/schedule.json?api_key=key", server.Requests[0]);
        }

        [Fact]
        public async Task OfflineDemoDataKey_ServesEmbeddedResponses()
        {
            var mlb = new RenlavanMlbRepository("offlineDemoData");
            var nba = new RenlavanNbaRepository("offlineDemoData");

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
        }
    }
}
