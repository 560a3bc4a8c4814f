/*
 * Calls the reports web API. Both public methods fill the version and the report id into one URL
 * template, then share Request, which sends the authorization key, throws on a non-success status
 * and deserializes the JSON body into the requested type. A report is fetched by POSTing the
 * serialized ReportParameters; metadata is fetched by a GET on the same URL plus "/metadata".
 */
using Newtonsoft.Json;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports;
using SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports.Responses;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Infrastructure.RenlavanReports
{
    public class RenlavanReportsRepository
    {
        private string _authorizationKey;
        private string _version;

        /// <summary>
        /// This template can be overridden; its two placeholders are swapped by plain string
        /// Replace calls.
        /// </summary>
        protected virtual string BaseUrl => "https://api.radar360.renlavan.com/reports/{version}/{report-id}";

        public RenlavanReportsRepository(string authorizationKey, string version)
        {
            _authorizationKey = authorizationKey;
            _version = version;
        }

        /// <summary>
        /// Uses version "v1" when none is given.
        /// </summary>
        public RenlavanReportsRepository(string authorizationKey) : this(authorizationKey, "v1")
        {

        }

        public async Task<Report> GetReportAsync(string reportId, ReportParameters parameters)
        {
            // For example, with reportId "abc" and version "v1", the path ends in reports/v1/abc.
            var url = BaseUrl.Replace("{report-id}", reportId).Replace("{version}", _version);
            var jsonBody = JsonConvert.SerializeObject(parameters);

            return await Request<Report>(url, true, jsonBody);
        }

        public async Task<Metadata> GetMetadataAsync(string reportId)
        {
            var url = BaseUrl.Replace("{report-id}", reportId).Replace("{version}", _version);

            // This is the report URL with "/metadata" appended, fetched by GET with no body.
            return await Request<Metadata>($"{url}/metadata", false);
        }

        private async Task<T> Request<T>(string url, bool usePostMethod, string postBody = "")
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The key is sent as the whole Authorization header value, with no scheme
                    // prefix.
                    httpClient.DefaultRequestHeaders.Add("Authorization", _authorizationKey);

                    var response = usePostMethod ?
                        await httpClient.PostAsync(url, new StringContent(postBody, Encoding.UTF8, "application/json")) :
                        await httpClient.GetAsync(url);

                    // Throws HttpRequestException for any non-2xx status, before the body is read.
                    response.EnsureSuccessStatusCode();

                    return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
