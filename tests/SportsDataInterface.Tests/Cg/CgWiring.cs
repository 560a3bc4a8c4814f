/*
 * Sets up one shared xUnit fixture that runs the program's CG setup in-process, against the
 * process-wide singleton managers. The MLB wiring in the field initializer runs before the
 * constructor body, which then sets up the Domain wiring and the CG settings, registers the engine
 * services, starts the service manager and loads a temporary copy of the test project. Tests find
 * pages by name and switch engines through Select. Dispose clears the selection, unregisters this
 * wiring's plugin features and deletes the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Tests.Domain;
using SportsDataInterface.Tests.Mlb;
using Xunit;

namespace SportsDataInterface.Tests.Cg
{
    /// <summary>
    /// App.OnStartup's CG part: the MLB plugin (its wiring, with the reports plugin's MLB report
    /// service and the web stand-in over Mlb/Data/web), then the Domain wiring with the baseball
    /// settings App adds, the four CG services, the page handler and the manager's start, with every
    /// engine pointed at 127.0.0.1, and the test project loaded through the project manager.
    /// </summary>
    public class CgWiring : IDisposable
    {
        private readonly MlbWiring _mlb = new MlbWiring();
        /// <summary>
        /// A new GUID per fixture gives each run its own folder, so leftover or parallel runs do
        /// not collide on the copied project.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srdi-cg-" + Guid.NewGuid().ToString("N"));

        public CgWiring()
        {
            // Built only for what its constructor sets up in the shared managers; the instance
            // itself is not kept.
            new DomainWiring();
            // The cast to the concrete container is needed to reach AddSettingsManager, which the
            // code calls on ConfigurationContainer and not on IConfigurationContainer.
            var configuration = (ConfigurationContainer)DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            configuration.AddSettingsManager<BaseballSettingsManager>();
            Settings = configuration.GetSettingsManager<GlobalSettingsManager>();
            Settings.CgServiceName = string.Empty;
            Settings.CgTcpConnectionType = TcpConnectionType.Client;
            Settings.CgTcpConnectionHost = Settings.GardadexTalkRemoteHost = Settings.TvGraphicsEgcHost = "127.0.0.1";
            Settings.CgEncoding = CgEncoding.Iso88591;
            Settings.CgPrioritizeTabIndex = Settings.GardadexTalkConvertUtf8 = false;
            Settings.CgEnableLyricAutomationCompat = true;
            // CgServiceManager outlives this fixture, so services and the handler are added only
            // on the first setup; a later fixture would otherwise register duplicates and make
            // Select's Single throw.
            if (!CgServiceManager.Instance.Services.Any())
            {
                CgServiceManager.Instance.AddCgService(new VizTrioSocketCgService(), null);
                CgServiceManager.Instance.AddCgService(new IntelligentInterfaceCgService(), null);
                CgServiceManager.Instance.AddCgService(new GardadexXpressionCgService(), null);
                CgServiceManager.Instance.AddCgService(new TvGraphicsEgcCgService(), null);
                CgServiceManager.Instance.AddCgHandler(new PageCgHandler());
            }
            CgServiceManager.Instance.Start();

            Directory.CreateDirectory(_folder);
            var path = Path.Combine(_folder, "cg.srdi");
            // The project is loaded from the temporary copy rather than from the build output.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Cg", "Data", "cg.srdi"), path);
            DomainWiring.ProjectManager.Load(path);
        }

        public GlobalSettingsManager Settings { get; }

        /// <summary>
        /// Single throws when no page, or more than one, has the name.
        /// </summary>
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
            // ToList takes a snapshot first, because UnregisterFeature changes Features while the
            // loop runs.
            foreach (var feature in PluginManager.Instance.Features.Where(x => (x as IPluginDataService)?.DataService == _mlb.DataService || (x as IPluginPageService)?.PageService == _mlb.PageService).ToList())
                PluginManager.Instance.UnregisterFeature(feature);
            _mlb.Dispose();
            Directory.Delete(_folder, true);
        }
    }

    [CollectionDefinition("Cg")]
    public class CgCollection : ICollectionFixture<CgWiring> { }
}
