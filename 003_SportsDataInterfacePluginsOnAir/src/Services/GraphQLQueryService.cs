/*
 * Sends a translatePage GraphQL mutation for a page number and a list of template strings, and
 * turns the reply into a GraphQLQueryResponse. ExecuteQuery checks that a login is stored, builds
 * the mutation and posts it with the active login's id token. On any non-success status it tries
 * one token refresh and one resend. Transport exceptions are turned into synthetic 400 responses,
 * so later steps only have to look at status codes. A good reply yields one resolved string per
 * input template, in order, or an ignored or failed result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Plugins.OnAir.Domain;

namespace SportsDataInterface.Plugins.OnAir.Services
{
    /// <summary>
    /// Result of one query: on Success, Results holds one string per template in request order;
    /// Ignored means the server skipped the page; otherwise ErrorMessage holds the status and
    /// reason.
    /// </summary>
    public class GraphQLQueryResponse
    {
        public bool Success { get; set; } = false;
        public bool Ignored { get; set; } = false;
        public string? ErrorMessage { get; set; }
        public List<string> Results { get; } = new();
    }

    public class GraphQLQueryService : IGraphQLQueryService
    {
        private const string GraphQLEndpoint = "https://api.onair-gateway.example/on-air-graph-gateway/graphqltoken";

        private readonly ITokenService _tokenService;

        public GraphQLQueryService(ITokenService tokenService)
        {
            _tokenService = tokenService ?? throw new ArgumentNullException(nameof(tokenService));
        }

        public async Task<GraphQLQueryResponse> ExecuteQuery(string pageNumber, IEnumerable<string> templates)
        {
            // With no stored login, no HTTP call is made and a 400-style error result is returned
            // at once.
            if (!_tokenService.HasLogin)
                return BuildErrorResponse(new HttpResponseMessage
                {
                    StatusCode = HttpStatusCode.BadRequest,
                    ReasonPhrase = "no valid login exists"
                });

            var queryObject = BuildQueryObject(pageNumber, templates);

            LogManager.Instance.LogMessage("sr.onair", nameof(GraphQLQueryService),
                $"Sending GraphQL Query to OnAir: {queryObject}");
            
            // One client serves both the first attempt and the retry; SendRequestAsync resets its
            // Authorization header each time.
            using (var client = new HttpClient())
            {
                var response = await SendRequestAsync(queryObject, client);
                if (!response.IsSuccessStatusCode)
                {
                    // Any non-success status, including the synthetic 400 built from an exception,
                    // leads to at most one refresh and resend.
                    response = await RefreshTokenAndRetryAsync(response, queryObject, client);
                }
                
                // Reaching this point means refresh was not possible or the resend also failed;
                // that response's status and reason become the ErrorMessage.
                if(!response.IsSuccessStatusCode)
                {
                    var errorResponse = BuildErrorResponse(response);
                    LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), $"Failed to authenticate - bad refresh token; please re-enter credentials");
                    return errorResponse;
                }

                return await ParseSuccessfulResponseAsync(response, templates);
            }
        }

        private object BuildQueryObject(string pageNumber, IEnumerable<string> templates)
        {
            // JsonConvert.ToString quotes and escapes each template as a JSON string literal, so
            // quotes inside a template cannot break the query text; e.g. templates a and b"c
            // become ["a", "b\"c"].
            var templateArray = "[" + string.Join(", ", templates.Select(x => JsonConvert.ToString(x))) + "]";
            // Doubled braces are literal braces in the interpolated string; the selection asks for
            // pageNumber, isPageNumberIgnored and each resolved template with its order.
            var queryData =
                $"mutation {{ translatePage(input: {{ pageNumber: {JsonConvert.ToString(pageNumber)}, templates: {templateArray}}}) {{ pageNumber isPageNumberIgnored resolvedTemplates {{ order resolvedTemplate }} }} }}";
            return new { query = queryData };
        }

        private async Task<HttpResponseMessage> SendRequestAsync(object queryObject, HttpClient client)
        {
            var failureMessage = "";
            try
            {
                // The header is read from the active login on every call, so a resend after a
                // refresh carries the new IdToken; the token is passed as the scheme argument, so
                // the header holds the bare token.
                client.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue(_tokenService.GetCurrentLogin().IdToken);
                return await client.PostAsync(GraphQLEndpoint, GetJsonContent(queryObject));
            }
            catch (HttpRequestException ex)
            {
                failureMessage = $"HttpRequestException in attempting GraphQL query: {ex.Message}";
            }
            catch (Exception ex)
            {
                failureMessage = $"Error in attempting GraphQL query: {ex.Message}";
            }

            LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), failureMessage);
            // Exceptions are folded into a 400 response so callers treat transport and HTTP
            // failures the same way; line breaks are replaced because ReasonPhrase does not accept
            // them.
            return new HttpResponseMessage
            {
                StatusCode = HttpStatusCode.BadRequest,
                ReasonPhrase = SanitizeReasonPhrase(failureMessage)
            };
        }

        private async Task<HttpResponseMessage> RefreshTokenAndRetryAsync(HttpResponseMessage response, object queryObject, HttpClient client)
        {
            // Without a stored refresh token, the failed first response is returned unchanged.
            if (string.IsNullOrWhiteSpace(_tokenService.GetCurrentLogin().RefreshToken)) 
                return response;

            if (!await TryRefreshTokenAsync())
                return response;

            LogManager.Instance.LogMessage("sr.onair", nameof(GraphQLQueryService), $"Note: Using refresh token.");
            // The resend reuses the same query object and client, now with the refreshed token.
            return await SendRequestAsync(queryObject, client);
        }

        private string SanitizeReasonPhrase(string text)
        {
            // remove carriage return and line feeds
            text = text.Replace("\r", "<CR>");
            // e.g. "a\r\nb" becomes "a<CR><LF>b".
            text = text.Replace("\n", "<LF>");
            
            return text;
        }

        private async Task<bool> TryRefreshTokenAsync()
        {
            // This login object is edited in place below and then handed to the token service to
            // store.
            var currentLoginInfo = _tokenService.GetCurrentLogin();
            using (var tokenClient = new HttpClient())
            {
                // Standard OAuth2 refresh_token grant, posted as form-encoded fields.
                var tokenRequest = new HttpRequestMessage(HttpMethod.Post, "https://auth.onair-gateway.example/oauth2/token")
                {
                    Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { "grant_type", "refresh_token" },
                        { "refresh_token", currentLoginInfo.RefreshToken },
                        { "client_id", "YOUR_CLIENT_ID" }
                    })
                };
                HttpResponseMessage tokenResponse;
                try
                {
                    tokenResponse = await tokenClient.SendAsync(tokenRequest);
                }
                catch (HttpRequestException ex)
                {
                    LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), $"HttpRequestException in attempting token refresh: {ex.Message}");
                    // Only HttpRequestException is caught here; a non-success token status also
                    // returns false and leaves the login untouched.
                    return false;
                }
                if (tokenResponse.IsSuccessStatusCode)
                {
                    var tokenContent = await tokenResponse.Content.ReadAsStringAsync();
                    var token = JsonConvert.DeserializeObject<Token>(tokenContent);
                    currentLoginInfo.IdToken = token.IdToken;
                    // Expiry is the local clock plus ExpiresIn seconds; e.g. ExpiresIn 3600 at
                    // 10:00 gives 11:00.
                    currentLoginInfo.ExpirationDate = DateTime.Now.AddSeconds(token.ExpiresIn);
                    _tokenService.UpdateLogin(currentLoginInfo);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// An ignored result is neither a success nor an error, so callers must check Ignored
        /// before Success.
        /// </summary>
        private GraphQLQueryResponse BuildIgnoredResponse()
        {
            return new GraphQLQueryResponse
            {
                Ignored = true,
                Success = false,
                ErrorMessage =
                    "Query results have been discarded because the specified page number is ignored."
            };
        }

        private GraphQLQueryResponse BuildErrorResponse(HttpResponseMessage response)
        {
            var graphQlQueryResponse = new GraphQLQueryResponse
            {
                Success = false,
                ErrorMessage = $"Query failed with status code {response.StatusCode} - {response.ReasonPhrase}."
            };
            LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), $"Error response: {graphQlQueryResponse.ErrorMessage}");
            return graphQlQueryResponse;
        }

        private async Task<GraphQLQueryResponse> ParseSuccessfulResponseAsync(HttpResponseMessage response,
            IEnumerable<string> templates)
        {
            var result = await response.Content.ReadAsStringAsync();
            LogManager.Instance.LogMessage("sr.onair", nameof(GraphQLQueryService), "Received GraphQL Query Response: " + result);

            JObject data;
            try
            {
                data = JObject.Parse(result);
            }
            catch (JsonException ex)
            {
                LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), "JSON parsing error: " + ex.Message);
                return BuildErrorResponse(response);
            }
            
            // Both a missing data field and an explicit null count as failure; the logged status
            // is the HTTP success code.
            if (data["data"] == null || data["data"].Type == JTokenType.Null)
            {
                LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService),"Expected JSON fields not found in response.");
                return BuildErrorResponse(response);
            }

            var translatedPageData = data["data"]["translatePage"];
            // Any() counts child tokens, so an empty translatePage is treated the same as a
            // missing one.
            if (translatedPageData == null || !translatedPageData.Any())
            {
                LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), "Translated page data is empty or null.");
                return BuildErrorResponse(response);
            }
            
            // The ignored flag is checked before resolvedTemplates is read, so an ignored page
            // returns without looking at templates.
            var isPageNumberIgnored = translatedPageData.First["isPageNumberIgnored"].ToObject<bool>();
            if (isPageNumberIgnored)
            {
                var pageNumber = translatedPageData.First["pageNumber"].ToString();
                LogManager.Instance.LogMessage("sr.onair", nameof(GraphQLQueryService), $"Specified page number {pageNumber} is ignored.");
                return BuildIgnoredResponse();
            }

            var resolvedTemplateArray = translatedPageData.First["resolvedTemplates"];
            if (resolvedTemplateArray == null)
            {
                LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), "Resolved template array is null.");
                return BuildErrorResponse(response);
            }

            var resolvedTemplates = new List<string>();
            // Results follow the array order of resolvedTemplates; the order field is not read.
            foreach (var resolvedTemplate in resolvedTemplateArray)
            {
                try
                {
                    // If reading one entry fails, a single space is used instead, so later entries
                    // keep their positions relative to the input templates.
                    resolvedTemplates.Add(resolvedTemplate.Value<string>("resolvedTemplate"));
                }
                catch (Exception ex)
                {
                    LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), "Error processing resolved template: " + ex.Message);
                    resolvedTemplates.Add(" "); // CG does not like an empty string
                }
            }
            
            var templateArray = templates.ToArray();
            // e.g. if three templates are sent and two are resolved, the whole query fails instead
            // of mapping results to the wrong positions.
            if (resolvedTemplates.Count != templateArray.Length)
            {
                LogManager.Instance.LogError("sr.onair", nameof(GraphQLQueryService), "Response does not match the expected number of placeholders.");
                return BuildErrorResponse(response);
            }

            var queryResponse = new GraphQLQueryResponse
            {
                Success = true
            };

            // Results[i] is the resolution of templates[i].
            for (int i = 0; i < templateArray.Length; i++)
            {
                queryResponse.Results.Add(resolvedTemplates[i]);
            }

            return queryResponse;
        }

        private static StringContent GetJsonContent(object queryObject)
        {
            return new StringContent(JsonConvert.SerializeObject(queryObject), Encoding.UTF8, "application/json");
        }
    }
}
