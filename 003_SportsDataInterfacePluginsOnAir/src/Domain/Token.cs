using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.OnAir.Domain
{
    /// <summary>
    /// The OAuth2 token endpoint's reply; ExpiresIn is in seconds.
    /// </summary>
    public class Token
    {
        [JsonProperty("id_token")]
        public string IdToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }
    }
}
