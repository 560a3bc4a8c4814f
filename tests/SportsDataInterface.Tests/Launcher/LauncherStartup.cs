/*
 * Wires the process-wide managers once for the Launcher collection and removes its additions on
 * teardown so later collections start clean. InitializeAsync snapshots the existing plugin
 * features and report services. It routes HttpClient's default proxy to a local web server that
 * answers from files, clears the roster folder and initializes plugins from four assemblies. It
 * then registers services, starts the CG services and loads each plugin, registering the NBA and
 * MLB data services itself. DisposeAsync restores the proxy and removes only what is not in the
 * snapshots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Plugins.OnAir;
using SportsDataInterface.Plugins.RenlavanMlb;
using SportsDataInterface.Plugins.RenlavanMlb.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanMlb.FeatureSet.Services;
using SportsDataInterface.Plugins.RenlavanMlb.Services;
using SportsDataInterface.Plugins.RenlavanNba;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.DataServices;
using SportsDataInterface.Plugins.RenlavanNba.FeatureSet.PageServices;
using SportsDataInterface.Plugins.RenlavanNba.Services;
using SportsDataInterface.Plugins.RenlavanReports;
using SportsDataInterface.Presentation.Common.Dialogs;
using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Launcher;
using SportsDataInterface.Tests.Common;
using StandIns;
using Xunit;

namespace SportsDataInterface.Tests.Launcher
{
    /// <summary>
    /// App.OnStartup (005) in its order, without the window and the WPF controls it pairs with the
    /// CG services and configuration pages; the NBA score bug stream is added as when
    /// EnableNbaScoreBugDataStream is on. The program's HTTPS hosts are the web stand-in over Data/web.
    /// </summary>
    public class LauncherStartup : IAsyncLifetime
    {
        /// <summary>
        /// The default proxy in effect before setup, kept so DisposeAsync can restore it. Without
        /// the restore, later groups' HttpClient requests would keep going to the local server.
        /// </summary>
        private readonly IWebProxy _proxy = HttpClient.DefaultProxy;

        /// <summary>
        /// Created with the fixture, before InitializeAsync runs. Tests read its Requests and
        /// DataDirectory to see what startup fetched.
        /// </summary>
        public WebStandIn Web { get; } = WebStandIn.Start(0, Path.Combine(AppContext.BaseDirectory, "Launcher", "Data", "web"));

        /// <summary>
        /// The roster folder is emptied at start, so the roster tests only see files written during
        /// this run. DisposeAsync deletes it again.
        /// </summary>
        public static string RosterDirectory => Path.Combine(AppContext.BaseDirectory, "rosters");

        private List<IPluginFeature> _features;
        private List<IReportService> _reportServices;

        public async Task InitializeAsync()
        {
            // These snapshots are taken before anything is registered; DisposeAsync removes
            // everything added after them.
            _features = PluginManager.Instance.Features.ToList();
            _reportServices = ReportServiceManager.Instance.ReportServices.ToList();
            HttpClient.DefaultProxy = Web.Proxy;
            if (Directory.Exists(RosterDirectory))
                Directory.Delete(RosterDirectory, true);

            // The UI thread manager gets a plain SynchronizationContext, since no window is
            // created here.
            UiThreadManager.Init(new SynchronizationContext());
            PluginManager.Instance.RegisterType(typeof(EditableNoteProperties));
            PluginManager.Instance.RegisterType(typeof(OptionProperties));
            PluginManager.Instance.RegisterType(typeof(OptionGroupProperties));

            // App.InitializePlugins
            foreach (var assembly in new[] { typeof(RenlavanNbaPlugin).Assembly, typeof(RenlavanMlbPlugin).Assembly, typeof(RenlavanReportsPlugin).Assembly, typeof(OnAirPlugin).Assembly })
                await PluginManager.Instance.InitializePluginFromAssembly(assembly);

            // The baseball settings manager is added next to the global one, as the MLB plugin's
            // services are registered below.
            var configurationContainer = new ConfigurationContainer();
            configurationContainer.AddSettingsManager<GlobalSettingsManager>();
            configurationContainer.AddSettingsManager<BaseballSettingsManager>();

            DependencyManager.Instance.RegisterInstance<IApplicationDialogService>(new ApplicationDialogService());
            DependencyManager.Instance.RegisterInstance<IUpdateService>(new SrdiUpdateService());
            DependencyManager.Instance.RegisterInstance<IConfigurationContainer>(configurationContainer);
            DependencyManager.Instance.RegisterInstance<IProjectManager>(new DefaultProjectManager());
            DependencyManager.Instance.RegisterInstance<IProjectStateViewModel>(new ProjectStateViewModel());
            DependencyManager.Instance.RegisterInstance<IFormattingManager>(new ProjectFormattingManager());
            DependencyManager.Instance.RegisterInstance<IProjectDialogService>(new ProjectDialogService());
            DependencyManager.Instance.RegisterInstance<IRequestPageProcessor>(new RequestPageProcessor());
            DependencyManager.Instance.RegisterInstance<ILiveInsertProcessor>(new LiveInsertProcessor());
            DependencyManager.Instance.RegisterInstance<IPageTestService>(new PageTestService());

            // Each CG service is added with a null second argument. Start is called only after all
            // four services and the page handler are in place.
            CgServiceManager.Instance.AddCgService(new VizTrioSocketCgService(), null);
            CgServiceManager.Instance.AddCgService(new IntelligentInterfaceCgService(), null);
            CgServiceManager.Instance.AddCgService(new GardadexXpressionCgService(), null);
            CgServiceManager.Instance.AddCgService(new TvGraphicsEgcCgService(), null);
            CgServiceManager.Instance.AddCgHandler(new PageCgHandler());
            CgServiceManager.Instance.Start();

            PageServiceManager.Instance.RegisterPageService(new DefaultPageService());

            // The nba roster is downloaded as the NBA plugin's Load asks for it, not kept from an earlier group.
            Rosters.Drop("nba");

            // PluginManager.LoadPlugins: each plugin's Load in turn. The Renlavan plugins' Loads stop at their
            // configuration page, a WPF control that can't be made here (TypeInitializationException); the
            // services the NBA and MLB Loads register after it are registered here as they do, over their settings.
            foreach (var plugin in PluginManager.Instance.Plugins)
            {
                // Only TypeInitializationException is swallowed, so the loop goes on to the next
                // plugin; any other exception fails the whole fixture.
                try { await plugin.Load(); }
                catch (TypeInitializationException) { }
            }
            // The cast expects the NBA plugin's settings manager to be the NBA-specific type. The
            // service is registered as data and page features and as an instance, so tests can
            // resolve it by its concrete type.
            var nba = new RenlavanNbaDataService((RenlavanNbaSettingsManager)Plugin<RenlavanNbaPlugin>().SettingsManager);
            PluginManager.Instance.RegisterFeature(new RenlavanNbaDataServiceFeature(nba));
            PluginManager.Instance.RegisterFeature(new RenlavanNbaPageServiceFeature(new RenlavanNbaPageService(nba)));
            DependencyManager.Instance.RegisterInstance(nba);
            var mlb = new RenlavanMlbDataService((RenlavanMlbSettingsManager)Plugin<RenlavanMlbPlugin>().SettingsManager);
            PluginManager.Instance.RegisterFeature(new RenlavanMlbDataServiceFeature(mlb));
            PluginManager.Instance.RegisterFeature(new RenlavanMlbPageServiceFeature(new RenlavanMlbPageService(mlb)));
            DependencyManager.Instance.RegisterInstance(mlb);

            // Plugin CG handlers, such as the OnAir one, are collected only after every Load has
            // registered its features.
            foreach (var cgHandler in PluginManager.Instance.GetFeaturesByType<IPluginCgHandler>().Select(x => x.CgHandler))
                CgServiceManager.Instance.AddCgHandler(cgHandler);

            DataStreamManager.Instance.AddService(new SrdiNbaScoreBugDataStreamService());
            DataStreamManager.Instance.StartServices();
        }

        /// <summary>
        /// Later groups wire the same process-wide managers: the features, report services and rosters
        /// added here are taken out again (the managers offer no removal of the last two).
        /// </summary>
        public Task DisposeAsync()
        {
            HttpClient.DefaultProxy = _proxy;
            Web.Dispose();
            // Features present now but missing from the snapshot are unregistered. ToList copies
            // them first, so unregistering doesn't change the sequence being enumerated.
            PluginManager.Instance.Features.Except(_features).ToList().ForEach(PluginManager.Instance.UnregisterFeature);
            ((List<IReportService>)typeof(ReportServiceManager).GetField("_reportServices", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(ReportServiceManager.Instance)).RemoveAll(x => !_reportServices.Contains(x));
            Rosters.Drop("nba");
            // Directory.Delete throws when the folder is missing, so this relies on startup having
            // written the roster.
            Directory.Delete(RosterDirectory, true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the first loaded plugin of that type; First throws when none is loaded.
        /// </summary>
        public static T Plugin<T>() => PluginManager.Instance.Plugins.OfType<T>().First();
    }

    /// <summary>
    /// Parallel runs are disabled because this collection changes shared managers and the
    /// process-wide default proxy.
    /// </summary>
    [CollectionDefinition("Launcher", DisableParallelization = true)]
    public class LauncherCollection : ICollectionFixture<LauncherStartup> { }
}
