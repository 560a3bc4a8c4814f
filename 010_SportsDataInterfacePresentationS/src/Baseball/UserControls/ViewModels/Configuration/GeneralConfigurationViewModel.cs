/*
 * Exposes the baseball settings manager for binding, taken once, at construction, from the
 * configuration container registered with DependencyManager.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Sports.Baseball.UserControls.ViewModels.Configuration
{
    /// <summary>
    /// General baseball settings (not project-specific), bound to the registered settings manager.
    /// </summary>
    public class GeneralConfigurationViewModel : CategoryConfigurationViewModel
    {
        public GeneralConfigurationViewModel()
        {
            // The container is resolved in the constructor, so it must be registered before this
            // view model is created; the property is never reassigned afterwards.
            SettingsManager = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<BaseballSettingsManager>();
        }

        public BaseballSettingsManager SettingsManager { get; }
    }
}
