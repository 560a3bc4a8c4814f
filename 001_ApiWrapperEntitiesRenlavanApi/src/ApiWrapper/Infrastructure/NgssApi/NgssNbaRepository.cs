/*
 * Fetches NBA standings and one UTC day's games through the base GetDeserializedAsync. That base
 * method builds the URL, sends it with the API key and throws ApiException when the response
 * envelope reports a failure. Each method here returns only the Data list, checks Meta.Code again
 * and throws with the same fallback texts if it is not 200.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiWrapper.Entities.NgssApi;
using ApiWrapper.Entities.NgssApi.Nba.ApiEntities;
using System;

namespace ApiWrapper.Infrastructure.NgssApi
{
    public class NgssNbaRepository : NgssRepositoryBase
    {
        protected override string BaseUrl => "https://api.ngss.nba.com:10000";

        public NgssNbaRepository(string apiKey) : base(apiKey)
        {
        }

        public async Task<List<Standings>> GetStandingsAsync(string leagueCode, string seasonId, int? limit = null, int? offset = null)
        {
            var endpoint = $"Leagues/{leagueCode}/seasons/{seasonId}/standings";
            var response = await GetDeserializedAsync<List<Standings>>(endpoint, limit, offset);
            if (response.Meta.Code == 200)
                return response.Data;
            throw new ApiException(response.Error?.Type ?? "unspecified", response.Error?.Description ?? "error");
        }

        /// <summary>
        /// Gets the daily schedule for all of the NBA games.
        /// </summary>
        /// <param name="leagueCode">NBA league code.</param>
        /// <param name="date">Day of the games; it is converted to UTC and the whole UTC day is requested.</param>
        public async Task<List<Game>> GetDailySchedule(string leagueCode, DateTime date, int? limit = null, int? offset = null)
        {
            // Values of local or unspecified kind are moved to UTC before the date is taken, so
            // local 22:00 at UTC-5 becomes 03:00 UTC on the next day, and that next day is
            // requested from its midnight to the following midnight.
            date = date.ToUniversalTime();
            var fromDate = date.Date.ToString("s");
            var toDate = date.Date.AddDays(1).ToString("s");
            // The endpoint already holds a query, so the base method joins any Limit or Offset
            // option to it with & rather than ?.
            var endpoint = $"Leagues/{leagueCode}/games?FromDateUtc={fromDate}&ToDateUtc={toDate}";
            var response = await GetDeserializedAsync<List<Game>>(endpoint, limit, offset);
            if (response.Meta.Code == 200)
                return response.Data;
            throw new ApiException(response.Error?.Type ?? "unspecified", response.Error?.Description ?? "error");
        }
    }
}
