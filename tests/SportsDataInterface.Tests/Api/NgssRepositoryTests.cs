using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiWrapper.Entities.NgssApi;
using ApiWrapper.Infrastructure.NgssApi;
using Xunit;

namespace SportsDataInterface.Tests.Api
{
    public class NgssRepositoryTests
    {
        private class LocalNgssRepository : NgssNbaRepository
        {
            private readonly string _url;
            public LocalNgssRepository(string url) : base("ngss-key") { _url = url; }
            protected override string BaseUrl => _url;
        }

        [Fact]
        public async Task DailySchedule_AsksForOneUtcDayWithTheKeyHeader()
        {
            const string json = @"{""meta"":{""code"":200,""status"":""success""},""data"":[{""gameId"":""1522400001"",""homeId"":1,""awayId"":2}]}";
            using var server = new LocalHttpServer(new Dictionary<string, string> { ["/Leagues/15/games"] = json });

            var games = await new LocalNgssRepository(server.Url).GetDailySchedule("15", new DateTime(2024, 7, 13, 23, 30, 0, DateTimeKind.Utc));

            Assert.Equal("/Leagues/15/games?FromDateUtc=2024-07-13T00:00:00&ToDateUtc=2024-07-14T00:00:00", server.Requests[0]);
            Assert.Equal("ngss-key", server.LastHeaders["x-api-key"]);
            Assert.Equal("text/json", server.LastHeaders["Accept"]);
            Assert.Equal("1522400001", games[0].GameId);
        }

        [Theory]
        [InlineData(@"{""meta"":{""code"":404},""error"":{""type"":""NotFound"",""description"":""no season""}}", "NotFound", "no season")]
        [InlineData(@"{""meta"":{""code"":200,""status"":""failure""}}", "unspecified", "error")]
        public async Task Standings_WithoutSuccessMeta_ThrowApiException(string json, string errorType, string message)
        {
            using var server = new LocalHttpServer(new Dictionary<string, string> { ["/Leagues/00/seasons/22024/standings"] = json });

            var e = await Assert.ThrowsAsync<ApiException>(() => new LocalNgssRepository(server.Url).GetStandingsAsync("00", "22024"));

            Assert.Equal(errorType, e.ErrorType);
            Assert.Equal(message, e.Message);
        }
    }
}
