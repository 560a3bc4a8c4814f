using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Plugins.RenlavanReports;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Utilities;
using SportsDataInterface.Tests.Sports;
using SportsDataInterface.Tests.Common;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.Reports
{
    [CollectionDefinition("Reports", DisableParallelization = true)]
    public class ReportsCollection : ICollectionFixture<ReportsFixture> { }

    /// <summary>
    /// What the program has in place when reports run: the settings and project manager App
    /// registers, the reports plugin loaded as App loads it, the "mlb" roster, and the reports
    /// API answered by the web stand-in from Reports/web.
    /// </summary>
    public class ReportsFixture : IDisposable
    {
        public const string MlbServiceId = "bd7e461e-2a2f-4766-92cd-26bee1c7dbfd";
        public const string NbaServiceId = "76ace08f-fb87-4814-8708-3ae2f8d57e03";
        public const string Key = "reports-key";

        private readonly IWebProxy _proxy = HttpClient.DefaultProxy;

        public ReportsFixture()
        {
            SportsTestData.Init();

            // 008's historical data service may read the runner before the plugin has loaded.
            _ = RenlavanNbaReportRunner.Instance;

            var plugin = new RenlavanReportsPlugin();
            try
            {
                plugin.Load().GetAwaiter().GetResult();
            }
            catch (TypeInitializationException)
            {
                // Load ends with the settings page, a WPF control, which needs the WPF runtime.
            }
            ((RenlavanReportsSettingsManager)plugin.SettingsManager).AuthorizationKey = Key;

            DependencyManager.Instance.RegisterInstance<IUpdateService>(new RosterFiles(Data));
            Rosters.Drop("mlb");
            RosterManager.Instance.UseRoster<BaseballRoster>("mlb").GetAwaiter().GetResult();
            PageServiceManager.Instance.RegisterPageService(new LineupPageService());

            Web = WebStandIn.Start(0, Path.Combine(Data, "web"));
            HttpClient.DefaultProxy = Web.Proxy;
        }

        public WebStandIn Web { get; }

        public WebRequestRecord LastRequest(string path) => Web.Requests.Last(x => x.Path == path);

        public void Dispose()
        {
            HttpClient.DefaultProxy = _proxy;
            Web.Dispose();
            Rosters.Drop("mlb");
            File.Delete(Path.Combine(AppContext.BaseDirectory, "rosters", "srdi-roster-mlb.xml"));
        }

        private static readonly string Data = Path.Combine(AppContext.BaseDirectory, "Reports");
    }

    /// <summary>
    /// A page service with one user element, a lineup that offers the report its players, as
    /// the MLB plugin's lineup filter does.
    /// </summary>
    public class LineupPageService : PageService
    {
        public LineupPageService() => RegisterUserElement("Lineup", "Lineup", "Lineup", typeof(UserElementProperties), typeof(LineupSource), null, null, null);
        public override string Id => "reports-lineup";
        public override string Name => "Reports lineup";
        public override IDataService DataService => null;

        public static UserElement Element(string name) => new UserElement { Name = name, ServiceId = "reports-lineup", Type = "Lineup" };
    }

    public class LineupSource : UserElementState, IReportFilterSource
    {
        public LineupSource(IPageService pageService, UserElement userElement) : base(pageService, userElement) { }
        public event EventHandler ReportFilterSourceObjectsChanged { add { } remove { } }
        public string ReportServiceId => ReportsFixture.MlbServiceId;
        public string Category => "Player";
        public IEnumerable<ReportFilterSourceObject> ReportFilterSourceObjects =>
            new[] { new ReportFilterSourceObject("selected1", new Player { Id = "rp-2" }) };
    }
}
