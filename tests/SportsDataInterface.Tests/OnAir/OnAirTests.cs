using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Plugins.OnAir;
using SportsDataInterface.Plugins.OnAir.Domain;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using SportsDataInterface.Plugins.OnAir.FeatureSet.Configuration;
using SportsDataInterface.Plugins.OnAir.Presentation.UserControls.ViewModels;
using SportsDataInterface.Plugins.OnAir.Services;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Tests.Common;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.OnAir
{
    /// <summary>
    /// OnAirPlugin loaded as App loads it: its CG handler is read from PluginManager as App hands it to
    /// CgServiceManager; its configuration page is registered but not built (no WPF here), and the page's view
    /// models get services made the same way over the plugin's settings. The OnAir hosts are reached through the
    /// web stand-in, over a copy of OnAir/Data; a status file makes a host fail.
    /// </summary>
    public sealed class OnAirWiring : IDisposable
    {
        private const string Gateway = "api.onair-gateway.example/on-air-graph-gateway/graphqltoken";
        private const string Refresh = "auth.onair-gateway.example/oauth2/token";
        private readonly IWebProxy _proxy = HttpClient.DefaultProxy;

        /// <summary>
        /// A null status leaves that host answering normally from its files.
        /// </summary>
        public OnAirWiring(bool enabled = true, bool login = true, string gatewayStatus = null, string refreshStatus = null)
        {
            // Each fixture gets its own temporary copy, because status files are written into it
            // and Dispose deletes it.
            string data = Directory.CreateTempSubdirectory("onair").FullName;
            string source = Path.Combine(AppContext.BaseDirectory, "OnAir", "Data");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(data, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Only non-null statuses are written, each to the endpoint's path plus ".status"; the
            // text is passed through as given.
            foreach ((string path, string status) in new[] { (Gateway, gatewayStatus), (Refresh, refreshStatus) }.Where(x => x.Item2 != null))
            {
                // The parent folder is created first, since an endpoint may have no data file and
                // so no folder in the copy.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(data, path)));
                File.WriteAllText(Path.Combine(data, path + ".status"), status);
            }
            Web = WebStandIn.Start(0, data);
            HttpClient.DefaultProxy = Web.Proxy;

            // The user settings the plugin starts from.
            var stored = new OnAirSettingsManager();
            // Every stored login is removed first. ToList takes a copy because RemoveLogin changes
            // the collection being enumerated.
            foreach (LoginInfo loginInfo in stored.LoginInfos.ToList())
                stored.RemoveLogin(loginInfo);
            stored.IsOnAirEnabled = enabled;
            if (login)
                stored.AddLogin(new LoginInfo { LoginName = "OnAir User 1", IdToken = "id-1", RefreshToken = "refresh-1", ExpirationDate = DateTime.Now.AddMinutes(-5), IsActive = true });

            var plugin = new OnAirPlugin();
            plugin.Load().GetAwaiter().GetResult();
            Settings = (OnAirSettingsManager)plugin.SettingsManager;
            // The configuration feature must be registered exactly once, so loading the plugin
            // again without Dispose's unregistering would fail here.
            Assert.Single(PluginManager.Instance.GetFeaturesByType<IPluginConfigurationPage>().OfType<ConfigurationFeature>());
            // Single requires exactly one OnAir handler among the IPluginCgHandler features.
            Handler = PluginManager.Instance.GetFeaturesByType<IPluginCgHandler>().Select(x => x.CgHandler).OfType<OnAirCgHandler>().Single();
            // The token and query services are built over the same settings object as the plugin,
            // the way the configuration page's view models get them.
            TokenService = new TokenService(Settings);
            QueryService = new GraphQLQueryService(TokenService);
        }

        public WebStandIn Web { get; }
        public OnAirSettingsManager Settings { get; }
        public ICgHandler Handler { get; }
        public ITokenService TokenService { get; }
        public IGraphQLQueryService QueryService { get; }
        /// <summary>
        /// Filters the recorded requests down to the gateway endpoint. The filter is evaluated
        /// again on every read, so counts include requests made since the last read.
        /// </summary>
        public IEnumerable<WebRequestRecord> GatewayRequests => Web.Requests.Where(x => x.Host + x.Path == Gateway);

        public void Dispose()
        {
            // ToList copies the matching features so the feature list is not changed while it is
            // enumerated.
            foreach (IPluginFeature feature in PluginManager.Instance.Features.Where(x => x.ProviderName == "OnAir Plugin").ToList())
                PluginManager.Instance.UnregisterFeature(feature);
            HttpClient.DefaultProxy = _proxy;
            Web.Dispose();
            Directory.Delete(Web.DataDirectory, true);
        }
    }

    public class OnAirTests
    {
        /// <summary>
        /// Tabs are split on '|'; the third argument joins page and tabs with a space. For example,
        /// Request("100", "A|B") carries the tabs ["A", "B"].
        /// </summary>
        private static CgRequest Request(string page, string tabs) => new CgRequest(page, tabs.Split('|'), page + " " + tabs);

        /// <summary>
        /// Pulls the template list out of the GraphQL query text sent to the gateway. The regex
        /// captures the JSON array between "templates: " and "}) {", which is parsed as strings. If
        /// nothing matches, parsing the empty capture throws.
        /// </summary>
        private static string[] SentTemplates(WebRequestRecord request) =>
            JArray.Parse(Regex.Match((string)JObject.Parse(request.Body)["query"], @"templates: (\[.*\])\}\) \{").Groups[1].Value).Select(x => (string)x).ToArray();

        /// <summary>Runs a test panel's command (async void) and waits until it stops loading.</summary>
        private static async Task Run(ICommand command, INotifyPropertyChanged viewModel, Func<bool> isLoading)
        {
            var done = new TaskCompletionSource();
            viewModel.PropertyChanged += (s, e) => { if (e.PropertyName == "IsLoading" && !isLoading()) done.TrySetResult(); };
            command.Execute(null);
            await done.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// Reads the logins back through a new settings manager, so it checks what was stored
        /// rather than the in-memory list. Order and all three fields must match.
        /// </summary>
        private static void AssertSaved(params (string Name, string IdToken, bool IsActive)[] expected) =>
            Assert.Equal(expected, new OnAirSettingsManager().LoginInfos.Select(x => (x.LoginName, x.IdToken, x.IsActive)));

        [Fact]
        public async Task CgRequestOnAirTabsAreAnswered()
        {
            using var onAir = new OnAirWiring();
            // "Score" has no tab syntax and is not answered. The MULTI tab answers " ", and the
            // template tab is sent with its names replaced: Player1=SEA(12) becomes
            // {{player(SEA,12)}} and Team2=DAL() becomes {{team(DAL)}}.
            CgResponse response = await onAir.Handler.GetResponseAsync(Request("100", "Score|TextField_1!MULTI[Player1=SEA(12),Team2=DAL()]|TextField_2!{{Player1}} of {{Team2}}"));

            Assert.Equal(new[] { ("TextField_1!MULTI[Player1=SEA(12),Team2=DAL()]", " "), ("TextField_2!{{Player1}} of {{Team2}}", "J. Rodriguez of Dallas") },
                response.TabValues.Select(x => (x.Name, x.Value)));
            WebRequestRecord sent = Assert.Single(onAir.GatewayRequests);
            // The header carries the raw id token, with no scheme in front of it.
            Assert.Equal("id-1", sent.Headers["Authorization"]);
            Assert.Equal(new[] { " ", "{{player(SEA,12)}} of {{team(DAL)}}" }, SentTemplates(sent));
        }

        [Theory]
        [InlineData("A!MULTI[Player2=SEA(1),Player20=HOU(7)]|B!{{Player20}}/{{Player2}}", " |{{player(HOU,7)}}/{{player(SEA,1)}}")]
        [InlineData("MULTI[Team1=SEA()]|{{Team1}} {{Player1}}|Clock|MULTI[Team1=DAL(),player1=SEA(3)]", " |{{team(DAL)}} {{Player1}}| ")]
        public async Task TemplatesAreBuiltFromTheTabs(string tabs, string templates)
        {
            using var onAir = new OnAirWiring();
            await onAir.Handler.GetResponseAsync(Request("100", tabs));

            Assert.Equal(templates.Split('|'), SentTemplates(Assert.Single(onAir.GatewayRequests)));
        }

        [Theory]
        [InlineData(false, true, "100", "T!{{Team1}}", 0)]
        [InlineData(true, false, "100", "T!{{Team1}}", 0)]
        [InlineData(true, true, "100", "Score|Clock", 0)]
        [InlineData(true, true, "999", "T!{{Team1}}", 1)]
        public async Task NothingIsAnsweredWhenDisabledWithoutLoginWithoutSyntaxOrForAnIgnoredPage(bool enabled, bool login, string page, string tabs, int gatewayRequests)
        {
            using var onAir = new OnAirWiring(enabled, login);

            Assert.Null(await onAir.Handler.GetResponseAsync(Request(page, tabs)));
            Assert.Equal(gatewayRequests, onAir.GatewayRequests.Count());
        }

        [Fact]
        public async Task AnExpiredTokenIsRefreshedAndTheRequestRetried()
        {
            // The gateway first answers 401. The refresh grant goes to the token host, and the
            // retry carries the new id token.
            using var onAir = new OnAirWiring(gatewayStatus: "401 1");
            CgResponse response = await onAir.Handler.GetResponseAsync(Request("100", "T!MULTI[Player1=SEA(12),Team2=DAL()]|U!{{Player1}} of {{Team2}}"));

            Assert.Equal("J. Rodriguez of Dallas", response.TabValues.Last().Value);
            WebRequestRecord refresh = Assert.Single(onAir.Web.Requests, x => x.Path == "/oauth2/token");
            Assert.Equal("auth.onair-gateway.example", refresh.Host);
            Assert.Contains("grant_type=refresh_token&refresh_token=refresh-1&", refresh.Body);
            WebRequestRecord[] gateway = onAir.GatewayRequests.ToArray();
            Assert.Equal(new[] { 401, 200 }, gateway.Select(x => x.Status));
            LoginInfo saved = Assert.Single(new OnAirSettingsManager().LoginInfos);
            Assert.StartsWith("standin-id-", saved.IdToken);
            Assert.Equal(saved.IdToken, gateway[1].Headers["Authorization"]);
            // The refresh token is kept, while the id token and expiry are replaced and saved; the
            // new expiry falls between 3500 and 3600 seconds ahead.
            Assert.Equal("refresh-1", saved.RefreshToken);
            Assert.InRange(saved.ExpirationDate, DateTime.Now.AddSeconds(3500), DateTime.Now.AddSeconds(3600));
        }

        [Theory]
        [InlineData("500", null, 2, "Query failed with status code InternalServerError")]
        [InlineData("401", "400", 1, "Query failed with status code Unauthorized")]
        public async Task AGatewayErrorIsReportedByTheMatchupTest(string gatewayStatus, string refreshStatus, int gatewayRequests, string error)
        {
            // In the 500 row no refresh status is set, so the stored id token ends up different
            // from "id-1".
            using var onAir = new OnAirWiring(gatewayStatus: gatewayStatus, refreshStatus: refreshStatus);
            // The dialog service is registered globally, so the view model's error message is
            // captured here instead of being shown.
            var dialogs = new AnsweringDialogService();
            DependencyManager.Instance.RegisterInstance<IApplicationDialogService>(dialogs);
            var matchup = new ProfileTestViewModel(onAir.TokenService, onAir.QueryService);
            await Run(matchup.RunQueryCommand, matchup, () => matchup.IsLoading);

            Assert.StartsWith(error, matchup.Response);
            Assert.Equal("Error retrieving matchup; please verify and/or update OnAir credentials", Assert.Single(dialogs.Messages));
            Assert.Equal(gatewayRequests, onAir.GatewayRequests.Count());
            // A refused refresh leaves the login as it was.
            Assert.Equal(refreshStatus != null, Assert.Single(new OnAirSettingsManager().LoginInfos).IdToken == "id-1");
        }

        [Fact]
        public async Task TheTemplateTestShowsTheResolvedText()
        {
            using var onAir = new OnAirWiring();
            var test = new TemplateTestViewModel(onAir.TokenService, onAir.QueryService) { TemplateText = "{{info.away.name}} VS {{info.home.name}}" };
            await Run(test.RunQueryCommand, test, () => test.IsLoading);

            Assert.Equal("Mariners VS Rangers", test.Response);
            // A blank page number disables the command.
            test.PageNumber = " ";
            Assert.False(test.RunQueryCommand.CanExecute(null));
        }

        [Fact]
        public void LoginsAreAddedUpdatedRemovedAndSaved()
        {
            using var onAir = new OnAirWiring(login: false);
            var messages = new MessageService();
            // The reply is read when the callback runs, so each Execute gets the reply set just
            // before it.
            string reply = null;
            // The sign-in window's part: the token endpoint's reply handed to the callback.
            messages.ShowPopupRequested += (url, callback) => callback(JsonConvert.DeserializeObject<Token>(reply));
            var credentials = new CredentialsControlViewModel(onAir.Settings, messages, onAir.TokenService);

            // Logins are named "OnAir User 1", "OnAir User 2" in the order added. The newest
            // becomes the active one and the earlier login loses IsActive.
            reply = "{\"id_token\":\"id-a\",\"refresh_token\":\"refresh-a\",\"expires_in\":60}";
            credentials.AddLoginCommand.Execute(null);
            reply = "{\"id_token\":\"id-b\",\"refresh_token\":\"refresh-b\",\"expires_in\":60}";
            credentials.AddLoginCommand.Execute(null);
            AssertSaved(("OnAir User 1", "id-a", false), ("OnAir User 2", "id-b", true));

            reply = "{\"id_token\":\"id-c\",\"refresh_token\":\"refresh-c\",\"expires_in\":60}";
            // Updating replaces login 0's tokens but keeps its name and its inactive state.
            credentials.UpdateLoginCommand.Execute(credentials.Logins[0]);
            AssertSaved(("OnAir User 1", "id-c", false), ("OnAir User 2", "id-b", true));
            Assert.Equal("refresh-c", new OnAirSettingsManager().LoginInfos.First().RefreshToken);

            // Deleting the active login makes the remaining one active, and the token service's
            // current login follows.
            credentials.DeleteLoginCommand.Execute(credentials.Logins[1]);
            AssertSaved(("OnAir User 1", "id-c", true));
            Assert.Equal("id-c", onAir.TokenService.GetCurrentLogin().IdToken);
        }
    }
}
