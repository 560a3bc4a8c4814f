/*
 * Boots the WPF application and wires up its global services in a fixed order. On startup it
 * initializes plugins from a hard-coded list of assemblies, then creates the settings container
 * and registers shared services, CG services and handlers, and the default page service. Next it
 * loads the plugins, builds the configuration page tree, adds CG handlers supplied by plugins,
 * starts the data stream services and finally shows the main window. Plugin features are queried
 * only after the LoadPlugins await completes, so the configuration pages and plugin CG handlers
 * depend on that step. On exit the registered project manager is resolved and saved.
 */
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Plugins.OnAir;
using SportsDataInterface.Plugins.RenlavanMlb;
using SportsDataInterface.Plugins.RenlavanNba;
using SportsDataInterface.Plugins.RenlavanReports;
using SportsDataInterface.Presentation.Common.Dialogs;
using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Common.UserControls;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.Views.Configuration;
using SportsDataInterface.Presentation.Common.Views.LiveInserts;
using SportsDataInterface.Presentation.Common.Views.UserElements;
using SportsDataInterface.Presentation.Sports.Baseball.UserControls.Views;
using SportsDataInterface.Presentation.Sports.Basketball.UserControls.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace SportsDataInterface.Presentation.Launcher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Being async void, nothing awaits this method: control returns to WPF at the first await,
        /// and the remaining steps resume later on the captured UI synchronization context.
        /// </summary>
        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Captured before any await or plugin code runs, while Current is still the UI
            // thread's context set up by WPF.
            UiThreadManager.Init(System.Threading.SynchronizationContext.Current);
            // These are the same property types that DefaultPageService registers for its Note,
            // Option and OptionGroup user elements; they are registered before any plugin is
            // initialized.
            PluginManager.Instance.RegisterType(typeof(EditableNoteProperties));
            PluginManager.Instance.RegisterType(typeof(OptionProperties));
            PluginManager.Instance.RegisterType(typeof(OptionGroupProperties));

            // This only initializes each plugin assembly; plugin features become queryable after
            // LoadPlugins below.
            await InitializePlugins();

            // The same container instance is registered as IConfigurationContainer below and is
            // filled with pages by LoadConfigurationPages after plugins load.
            var configurationContainer = new ConfigurationContainer();
            configurationContainer.AddSettingsManager<GlobalSettingsManager>();
            configurationContainer.AddSettingsManager<BaseballSettingsManager>();

            // Each interface is mapped to a single shared instance created here, before plugins
            // are loaded or the main window exists.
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

            // Register CgServices
            CgServiceManager.Instance.AddCgService(new VizTrioSocketCgService(), new VizTrioSocketControl());
            // Each CG service is paired with the control instance passed alongside it.
            CgServiceManager.Instance.AddCgService(new IntelligentInterfaceCgService(), new IntelligentInterfaceControl());
            CgServiceManager.Instance.AddCgService(new GardadexXpressionCgService(), new GardadexXpressionControl());
            CgServiceManager.Instance.AddCgService(new TvGraphicsEgcCgService(), new TvGraphicsEgcControl());

            // Register CgHandlers
            CgServiceManager.Instance.AddCgHandler(new PageCgHandler());

            // Started after the four CG services and the page handler are added; handlers from
            // plugins are added to the running manager further below.
            CgServiceManager.Instance.Start();

            // Register page Services
            PageServiceManager.Instance.RegisterPageService(new DefaultPageService());

            // Subscribe to plugin Loaded event
            PluginManager.Instance.PluginsLoaded += PluginManager_PluginsLoaded;
            // The PluginsLoaded handler is attached just before this call so that it is in place
            // when loading runs; every GetFeaturesByType query after this line runs once loading
            // has finished.
            await PluginManager.Instance.LoadPlugins();

            LoadConfigurationPages(configurationContainer);

            // Select is lazy, so the CgHandler of each feature is read during the foreach below.
            var cgHandlers = PluginManager.Instance.GetFeaturesByType<IPluginCgHandler>().Select(x => x.CgHandler);
            foreach(var cgHandler in cgHandlers)
            {
                CgServiceManager.Instance.AddCgHandler(cgHandler);
            }

            // The NBA score bug stream is added only when this application setting is on;
            // StartServices runs either way.
            if (SportsDataInterface.Presentation.Launcher.Properties.Settings.Default.EnableNbaScoreBugDataStream)
            {
                DataStreamManager.Instance.AddService(new SrdiNbaScoreBugDataStreamService());
            }

            DataStreamManager.Instance.StartServices();

            // Created last, so the window is built only after every service, page and handler
            // above has been registered.
            MainWindow window = new MainWindow();
            window.Show();
        }

        /// <summary>
        /// Only writes the name of each plugin data service that is an ISportDataService to the
        /// console; other data services are skipped.
        /// </summary>
        private void PluginManager_PluginsLoaded(object sender, EventArgs e)
        {
            var services = PluginManager.Instance.GetFeaturesByType<IPluginDataService>();
            foreach(var service in services)
            {
                if(service.DataService is ISportDataService sportDataService)
                {
                    Console.WriteLine($"Found ISportDataService: {sportDataService.Name}");
                }
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The current project is saved before the base exit handling runs.
            DependencyManager.Instance.ResolveInstance<IProjectManager>().Save();
            base.OnExit(e);
        }

        /// <summary>
        /// Built-in categories are added first, then one category per plugin configuration page,
        /// then the optional score bug page, and Troubleshooting last.
        /// </summary>
        private void LoadConfigurationPages(ConfigurationContainer configurationContainer)
        {
            var generalCategory = configurationContainer.AddCategory("General", new GeneralControl());
            var generalBaseballSubCategory = configurationContainer.AddSubCategory(generalCategory, false, "Baseball", new GeneralConfigurationControl());

            var projectsCategory = configurationContainer.AddCategory("Projects", true, new ProjectsControl());
            var projectsFormattingSubCategory = configurationContainer.AddSubCategory(projectsCategory, true, "Formatting", new FormattingControl());
            var projectsBaseballSubCategory = configurationContainer.AddSubCategory(projectsCategory, true, "Baseball", new BaseballConfigurationControl());
            // Section names listed under the Baseball project subcategory; Basketball gets its own
            // list below.
            projectsBaseballSubCategory.Sections.Add("Innings Pitched");
            projectsBaseballSubCategory.Sections.Add("Inning Formats");
            projectsBaseballSubCategory.Sections.Add("Game State Formats");
            projectsBaseballSubCategory.Sections.Add("Hitting Categories");
            projectsBaseballSubCategory.Sections.Add("Hitting Splits");
            projectsBaseballSubCategory.Sections.Add("Pitching Categories");
            projectsBaseballSubCategory.Sections.Add("Pitching Splits");
            projectsBaseballSubCategory.Sections.Add("Standings Formats");
            var projectsBasketballSubCategory = configurationContainer.AddSubCategory(projectsCategory, true, "Basketball", new BasketballConfigurationControl());
            projectsBasketballSubCategory.Sections.Add("Period Formats");
            projectsBasketballSubCategory.Sections.Add("Stat Formats");
            projectsBasketballSubCategory.Sections.Add("Stat Categories");
            projectsBasketballSubCategory.Sections.Add("Stat Splits");
            projectsBasketballSubCategory.Sections.Add("Standings Formats");

            var pluginPages = PluginManager.Instance.GetFeaturesByType<SportsDataInterface.Presentation.Common.Interfaces.IPluginConfigurationPage>();
            foreach (var pluginPage in pluginPages)
            {
                // Each plugin page becomes a top-level category named by the plugin, using its own
                // control.
                configurationContainer.AddCategory(pluginPage.Name, pluginPage.Control);
            }

            var scoreBugConfigurationService = new SrdiScoreBugConfigurationService();
            // The score bug page is added only when the service reports at least one
            // configuration; with none, that category is omitted.
            if (scoreBugConfigurationService.Configurations.Any())
            {
                configurationContainer.AddCategory("TVG Score Bug", new ScoreBugControl(scoreBugConfigurationService));
            }

            configurationContainer.AddCategory("Troubleshooting", new TroubleshootingControl());
        }

        /// <summary>
        /// Assemblies are initialized one at a time, each awaited before the next; a new plugin
        /// assembly only takes part once it is added to this list.
        /// </summary>
        public async Task InitializePlugins()
        {
            LogManager.Instance.LogMessage("general", nameof(PluginManager), "Initializing plugins...");

            var assemblies = new List<System.Reflection.Assembly>
            {
				// Add assemblies here as they are created
				typeof(RenlavanNbaPlugin).Assembly,
                typeof(RenlavanMlbPlugin).Assembly,
                typeof(RenlavanReportsPlugin).Assembly,
                typeof(OnAirPlugin).Assembly           
            };

            foreach (var assembly in assemblies)
            {
                await PluginManager.Instance.InitializePluginFromAssembly(assembly);
            }
        }
    }
}
