/*
 * Calls the stats service over HTTP and turns each JSON reply into a response entity. Every public
 * method builds an endpoint string and passes it to one shared helper. The helper joins the base
 * address, a version segment and the endpoint, sends a GET and deserializes the body. The base
 * address and version are virtual, so a subclass can point the calls at another host.
 */
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.Responses;
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Infrastructure
{
    public class MlbApiRepository
    {
        protected virtual string BaseUrl => "https://statsapi.mlb.com/api";

        protected virtual string ApiVersion => "v1";

        /// <summary>
        /// A null version falls back to ApiVersion. For example, "sports" with no version becomes
        /// BaseUrl + "/v1/sports".
        /// </summary>
        protected virtual async Task<T> GetDeserializedResponseAsync<T>(string endpoint, string version = null)
        {
            var url = $"{BaseUrl}/{version ?? ApiVersion}/{endpoint}";
            // A new HttpClient is created and disposed on every call; no client is shared between
            // requests.
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(url).ConfigureAwait(continueOnCapturedContext: false);
                // A non-success status throws HttpRequestException here, before the body is read,
                // so callers never get an object deserialized from an error reply.
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<T>(json);
            }
        }

        public virtual async Task<GameFeed> GetGameFeedAsync(string gamePk)
        {
            // The game feed is requested from version "v1.1" instead of the default, with credits
            // and alignment hydrated.
            return await GetDeserializedResponseAsync<GameFeed>($"game/{gamePk}/feed/live?hydrate=credits,alignment", "v1.1");
        }

        public virtual async Task<Sports> GetSportsAsync()
        {
            return await GetDeserializedResponseAsync<Sports>("sports");
        }

        public virtual async Task<Schedule> GetScheduleAsync(string sportId, DateTime date)
        {
            // The date is formatted with the invariant culture, so the format sent to the
            // service does not depend on the machine's settings.
            return await GetDeserializedResponseAsync<Schedule>($"schedule/?sportId={sportId}&date={date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)}&hydrate=linescore,team");
        }
    }
}
