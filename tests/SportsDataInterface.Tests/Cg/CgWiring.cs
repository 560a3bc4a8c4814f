using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using StandIns;
using SportsDataInterface.Tests.Domain;
using Xunit;

namespace SportsDataInterface.Tests.Cg
{
    /// <summary>
    /// App.OnStartup's CG part over the Domain wiring: the four CG services, the page handler and
    /// the manager's start, with every engine pointed at 127.0.0.1, and the test project loaded
    /// through the project manager. Its linked report runs on the reports plugin's MLB report service
    /// (registered as the plugin's Load does; its settings page is a WPF control) against the web
    /// stand-in over Cg/Data/web.
    /// </summary>
    public class CgWiring : IDisposable
    {
        private readonly IWebProxy _proxy = HttpClient.DefaultProxy;
        private readonly WebStandIn _web = WebStandIn.Start(0, Path.Combine(AppContext.BaseDirectory, "Cg", "Data", "web"));
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srdi-cg-" + Guid.NewGuid().ToString("N"));

        public CgWiring()
        {
            new DomainWiring();
            Settings = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<GlobalSettingsManager>();
            Settings.CgServiceName = string.Empty;
            Settings.CgTcpConnectionType = TcpConnectionType.Client;
            Settings.CgTcpConnectionHost = Settings.GardadexTalkRemoteHost = Settings.TvGraphicsEgcHost = "127.0.0.1";
            Settings.CgEncoding = CgEncoding.Iso88591;
            // The user settings are shared by every test host on the machine: the CG ones read here are set.
            Settings.CgPrioritizeTabIndex = Settings.GardadexTalkConvertUtf8 = false;
            Settings.CgEnableLyricAutomationCompat = true;
            if (!CgServiceManager.Instance.Services.Any())
            {
                CgServiceManager.Instance.AddCgService(new VizTrioSocketCgService(), null);
                CgServiceManager.Instance.AddCgService(new IntelligentInterfaceCgService(), null);
                CgServiceManager.Instance.AddCgService(new GardadexXpressionCgService(), null);
                CgServiceManager.Instance.AddCgService(new TvGraphicsEgcCgService(), null);
                CgServiceManager.Instance.AddCgHandler(new PageCgHandler());
            }
            CgServiceManager.Instance.Start();

            HttpClient.DefaultProxy = _web.Proxy;
            var reports = new RenlavanMlbReportService(new RenlavanReportsSettingsManager { AuthorizationKey = "reports-key" });
            if (ReportServiceManager.Instance.GetReportService(reports.Id) == null)
                ReportServiceManager.Instance.AddReportService(reports);

            Directory.CreateDirectory(_folder);
            var path = Path.Combine(_folder, "cg.srdi");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Cg", "Data", "cg.srdi"), path);
            DomainWiring.ProjectManager.Load(path);
        }

        public GlobalSettingsManager Settings { get; }

        public Page Page(string name) => DomainWiring.ProjectManager.ProjectContainer.PageFolders.SelectMany(x => x.Pages).Single(x => x.Name == name);

        /// <summary>Selects the engine as the CG settings page does, which (re)starts it.</summary>
        public T Select<T>() where T : class, ICgService
        {
            var service = CgServiceManager.Instance.Services.OfType<T>().Single();
            CgServiceManager.Instance.SelectedService = service;
            return service;
        }

        public void Dispose()
        {
            CgServiceManager.Instance.SelectedService = null;
            HttpClient.DefaultProxy = _proxy;
            _web.Dispose();
            Directory.Delete(_folder, true);
        }
    }

    [CollectionDefinition("Cg")]
    public class CgCollection : ICollectionFixture<CgWiring> { }
}
