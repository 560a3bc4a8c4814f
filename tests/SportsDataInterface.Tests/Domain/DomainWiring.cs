using System;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Tests.Common;
using Xunit;

namespace SportsDataInterface.Tests.Domain
{
    /// <summary>
    /// The Domain part of App.OnStartup (005), without its WPF pieces: the user element types,
    /// the configuration container, the project manager, the formatting manager, the page
    /// processors and the default page service. The process-wide managers it fills are shared, so
    /// tests that use them run in this one collection.
    /// </summary>
    public class DomainWiring
    {
        public AnsweringDialogService Dialogs { get; } = new AnsweringDialogService();

        public DomainWiring()
        {
            PluginManager.Instance.RegisterType(typeof(EditableNoteProperties));
            PluginManager.Instance.RegisterType(typeof(OptionProperties));
            PluginManager.Instance.RegisterType(typeof(OptionGroupProperties));

            var configurationContainer = new ConfigurationContainer();
            configurationContainer.AddSettingsManager<GlobalSettingsManager>();

            DependencyManager.Instance.RegisterInstance<IApplicationDialogService>(Dialogs);
            DependencyManager.Instance.RegisterInstance<IConfigurationContainer>(configurationContainer);
            DependencyManager.Instance.RegisterInstance<IProjectManager>(new DefaultProjectManager());
            DependencyManager.Instance.RegisterInstance<IFormattingManager>(new ProjectFormattingManager());
            DependencyManager.Instance.RegisterInstance<IRequestPageProcessor>(new RequestPageProcessor());
            DependencyManager.Instance.RegisterInstance<ILiveInsertProcessor>(new LiveInsertProcessor());

            PageServiceManager.Instance.RegisterPageService(new SportsDataInterface.Presentation.Launcher.DefaultPageService());
        }

        public static IProjectManager ProjectManager => DependencyManager.Instance.ResolveInstance<IProjectManager>();
    }

    [CollectionDefinition("Domain")]
    public class DomainCollection : ICollectionFixture<DomainWiring> { }
}
