/*
 * Shared base for the sport repositories: each call to GetDeserializedAsync either fetches an
 * endpoint over HTTP or, when the API key is the offline marker, reads an embedded JSON resource
 * named after the requested type. The text is then deserialized with one settings object built in
 * the constructor. Subclasses supply BaseUrl and the resource namespace, and can register extra
 * converters through AddSerializerConverter. Because every call reuses the same settings, a
 * converter added later only affects the calls made after it.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ApiWrapper.JsonHelpers;
using Newtonsoft.Json;

namespace ApiWrapper.Infrastructure.RenlavanApi
{
    public abstract class RenlavanRepositoryBase
    {
        private readonly string _apiKey;
        private readonly HttpClient _httpClient;
        protected JsonSerializerSettings SerializerSettings { get; set; }
        protected abstract string BaseUrl { get; }
        protected abstract string OfflineDemoDataNamespace { get; }

        protected bool ErrorOnMissingMembers { get; }
        protected bool UsingOfflineDemoData { get; }
        public string ApiMode { get; set; }

        protected RenlavanRepositoryBase(string apiKey, string apiMode, bool errorOnMissingMembers)
        {
            _apiKey = apiKey;
            // The key doubles as a mode switch: only the exact, case-sensitive string
            // "offlineDemoData" turns off all network access for this instance.
            UsingOfflineDemoData = _apiKey.Equals("offlineDemoData");
            ApiMode = apiMode;
            ErrorOnMissingMembers = errorOnMissingMembers;
            _httpClient = new HttpClient();
            // Error makes deserialization throw when the JSON has a property the target type
            // lacks, while Ignore skips it. Populate fills members absent from the JSON with their
            // declared default values. The two common converters are registered for every
            // subclass.
            SerializerSettings = new JsonSerializerSettings
            {
                MissingMemberHandling = ErrorOnMissingMembers ? MissingMemberHandling.Error : MissingMemberHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Populate,
                Converters = new List<JsonConverter>
                {
                    new JsonHelpers.Common.SeasonTypeConverter(),
                    new JsonHelpers.Common.NullableDoubleConverter()
                }
            };
        }

        protected void AddSerializerConverter(JsonConverter converter)
        {
            SerializerSettings.Converters.Add(converter);
        }

        protected async Task<T> GetDeserializedAsync<T>(string endpoint)
        {
            string responseText;
            if (UsingOfflineDemoData)
            {
                // In offline mode the endpoint is ignored and the resource is picked by the result
                // type's simple name, so every call for one type returns the same file.
                responseText = LoadLocalJsonContent(typeof(T).Name);
            }
            else
            {
                responseText = await QueryEndpointAsync(endpoint!);
            }
            return JsonConvert.DeserializeObject<T>(responseText, SerializerSettings)!;
        }

        private string LoadLocalJsonContent(string jsonFileName)
        {
            return ResourceHelper.GetEmbeddedResourceContent($"{OfflineDemoDataNamespace}.{jsonFileName}.json");
        }

        protected async Task<string> QueryEndpointAsync(string endpoint)
        {
            // The endpoint is inserted as given between the base URL and the api_key query
            // parameter.
            string requestString = $"{BaseUrl}/{endpoint}?api_key={_apiKey}";
            HttpResponseMessage response = await _httpClient.GetAsync(requestString).ConfigureAwait(false);
            // Non-success status codes throw HttpRequestException here, before the body is read.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }
    }
}
