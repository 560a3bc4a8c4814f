/*
 * Hosts an embedded browser that runs an OAuth authorization-code sign-in with PKCE and hands the
 * resulting token to a callback. The constructor creates a random code verifier and state, appends
 * the S256 challenge and state to the given URL and navigates. The address-change handler waits
 * for the redirect host, checks that the returned state matches, exchanges the code for a token
 * over HTTP and then closes the window. The callback is invoked only after a successful exchange.
 */
using CefSharp;
using CefSharp.Wpf;
using Newtonsoft.Json;
using SportsDataInterface.Plugins.OnAir.Domain;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Plugins.OnAir.Presentation.UserControls.Views
{
    /// <summary>
    /// Interaction logic for AuthenticationWindow.xaml
    /// </summary>
    public partial class AuthenticationWindow : Window
    {
        private Action<Token> _callback;
        /// <summary>
        /// Kept for the token request; only its SHA-256 hash leaves in the authorization URL.
        /// </summary>
        private string _codeVerifier;
        private string _state;

        public AuthenticationWindow(string url, Action<Token> callback)
        {
            InitializeComponent();

            _callback = callback;
            _codeVerifier = CreateRandomValue();
            _state = CreateRandomValue();

            // Subscribed before Address is set so the first navigation is observed.
            _browser.AddressChanged += _browser_AddressChanged;

            _browser.Address = AddAuthorizationParameters(url);
        }

        private string AddAuthorizationParameters(string url)
        {
            string challenge;
            using (var sha256 = SHA256.Create())
            {
                // The challenge is the base64url SHA-256 of the verifier's ASCII bytes, as the
                // S256 method requires.
                challenge = Base64UrlEncode(sha256.ComputeHash(Encoding.ASCII.GetBytes(_codeVerifier)));
            }

            return url + (url.Contains("?") ? "&" : "?")
                + "state=" + _state
                + "&code_challenge=" + challenge
                + "&code_challenge_method=S256";
        }

        private static string CreateRandomValue()
        {
            // 32 random bytes encode to 44 base64 characters with one padding '=', so the trimmed
            // value is 43 characters.
            var bytes = new byte[32];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Base64UrlEncode(bytes);
        }

        private static string Base64UrlEncode(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private async void _browser_AddressChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!_browser.Address.ToLower().Contains(
                "https://prod-broadcast-on-air.srbroadcast.com".ToLower()))
                return;

            // Unhooked as soon as the redirect host appears, so later navigations are ignored even
            // if this address carries no usable code.
            _browser.AddressChanged -= _browser_AddressChanged;

            var match = Regex.Match(_browser.Address, @"code\=(?'code'[^\&]+)");

            if (!match.Success) return;

            // The value ends at '&' or '#', so a fragment is not taken as part of the state.
            var stateMatch = Regex.Match(_browser.Address, @"[\?\&]state\=(?'state'[^\&#]+)");

            if (!stateMatch.Success || stateMatch.Groups["state"].Value != _state) return;

            // Sets the process-wide protocol to TLS 1.2 before the token request.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            using (var client = new HttpClient())
            {
                Token token;
                try
                {
                    // Network failures and timeouts close the window without calling the callback.
                    token = await GetElibilityToken(client, match.Groups["code"].Value, _codeVerifier);
                }
                catch (HttpRequestException)
                {
                    Close();
                    return;
                }
                catch (TaskCanceledException)
                {
                    Close();
                    return;
                }

                _callback(token);

                Close();
            }
        }

        private static async Task<Token> GetElibilityToken(HttpClient client, string code, string codeVerifier)
        {
            string baseAddress = "https://auth-prod.srsmtcommon.com/oauth2/token";
            string grant_type = "authorization_code";
            string client_id = "YOUR_CLIENT_ID";

            var form = new Dictionary<string, string>
            {
                {"grant_type", grant_type},
                {"client_id", client_id},
                {"code", code},
                {"code_verifier", codeVerifier},
                {"redirect_uri", "https://prod-broadcast-on-air.srbroadcast.com" }
            };

            HttpResponseMessage tokenResponse = await client.PostAsync(baseAddress, new FormUrlEncodedContent(form));
            // A non-success status throws HttpRequestException, which the address handler treats
            // like a network failure.
            tokenResponse.EnsureSuccessStatusCode();
            var jsonContent = await tokenResponse.Content.ReadAsStringAsync();

            return JsonConvert.DeserializeObject<Token>(jsonContent);
        }
    }
}
