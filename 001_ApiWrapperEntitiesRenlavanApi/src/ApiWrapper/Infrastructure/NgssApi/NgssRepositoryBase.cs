/*
 * Base for repositories that call one service: each instance creates its own HttpClient, which
 * sends the API key in an x-api-key header and asks for text/json, and each subclass supplies
 * BaseUrl and calls GetDeserializedAsync with a relative endpoint. That method adds optional query
 * options and reads the body whatever the HTTP status. It then deserializes the body into
 * ApiResponse<T> and returns it only when Meta reports code 200 and a status that is null or
 * "success".
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ApiWrapper.Entities.NgssApi;

namespace ApiWrapper.Infrastructure.NgssApi
{
    public abstract class NgssRepositoryBase
    {
        protected abstract string BaseUrl { get; }
        private readonly string _apiKey;
        private readonly HttpClient _httpClient;

        protected NgssRepositoryBase(string apiKey)
        {
            _apiKey = apiKey;
            _httpClient = new HttpClient();
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("text/json"));
            _httpClient.DefaultRequestHeaders.Add("x-api-key", _apiKey);
        }

        /// <summary>
        /// Options are added only when they differ from the service defaults, so a call with no
        /// arguments sends a bare URL; an endpoint that has a query already gets them appended to it.
        /// </summary>
        protected async Task<ApiResponse<T>> GetDeserializedAsync<T>(string endpoint, int? limit = null, int? offset = null, bool responseOk = false, string format = "json")
        {
            var url = BaseUrl + "/" + endpoint;

            var options = new List<string>();
            // Null means the option is left out, but zero is still sent, so a limit of 10 and an
            // offset of 20 give ?Limit=10&Offset=20.
            if (limit != null)
                options.Add($"Limit={limit.Value}");
            if (offset != null)
                options.Add($"Offset={offset.Value}");
            if (responseOk)
                options.Add("ResponseOk=1");
            if (format != "json")
                options.Add("Format=" + format);
            if (options.Count > 0)
                url = url + (url.Contains("?") ? "&" : "?") + string.Join("&", options);
            

            var response = await _httpClient.GetAsync(url).ConfigureAwait(false);
            var responseString = await response.Content.ReadAsStringAsync();

            var apiResponse = JsonConvert.DeserializeObject<ApiResponse<T>>(responseString);
            // A body that deserializes to null or has no Meta also throws; when Error or its
            // fields are missing, the exception gets "unspecified" and "error".
            if (apiResponse?.Meta == null || apiResponse.Meta.Code != 200 || (apiResponse.Meta.Status != null && apiResponse.Meta.Status != "success"))
                throw new ApiException(apiResponse?.Error?.Type ?? "unspecified", apiResponse?.Error?.Description ?? "error");
            return apiResponse;
        }
    }
}
