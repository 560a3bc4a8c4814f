/*
 * Defines score-bug launch configurations whose Load writes fixed CG connection settings into the
 * global settings and then loads the SRDI project file. The NBA variant first runs that base Load,
 * then copies its stored API and NGSS keys into the NBA and reports plugin settings. Properties
 * marked XmlIgnore come from the caller, not from XML, so the XML file supplies only the key
 * properties of the subclass.
 */
using System.Linq;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Plugins;
using Newtonsoft.Json;

namespace SportsDataInterface.Presentation.Launcher
{
	public abstract class SrdiScoreBugConfiguration : ILoadableConfiguration
	{
		[XmlIgnore]
		public abstract string Category { get; }

		/// <summary>
		/// Name returns the folder-derived project name, so it stays empty until the scanner sets
		/// ScoreBugProjectName.
		/// </summary>
		[XmlIgnore]
		public string Name => ScoreBugProjectName;
		[XmlIgnore]
		public string ScoreBugProjectName { get; set; } = string.Empty;
		[XmlIgnore]
		public string SrdiProjectPath { get; set; } = string.Empty;

		/// <summary>
		/// Resolves the configuration container and project manager from the dependency manager
		/// each time it runs, so both must be registered before Load is called.
		/// </summary>
		public virtual void Load()
		{
			var container = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
			var projectSettings = container.GetSettingsManager<GlobalSettingsManager>();

			// configure cg services 
			CgServiceManager.Instance.SelectedService = CgServiceManager.Instance.Services.FirstOrDefault(x => x.Name == "Intelligent Interface");
			projectSettings.CgTcpConnectionHost = "localhost";
			projectSettings.CgTcpConnectionPort = 5000;
			projectSettings.CgTcpConnectionType = TcpConnectionType.Client;
			projectSettings.CgEnableLyricAutomationCompat = true;
			projectSettings.CgReadPrimePageNumber = false;
			projectSettings.CgPrioritizeTabIndex = true;
			projectSettings.CgEncoding = CgEncoding.Utf8;

			var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
			// Project loading comes after the CG settings are written and uses the path the
			// scanner set, which is empty if it was never set.
			projectManager.Load(SrdiProjectPath);
		}

		protected SrdiScoreBugConfiguration()
		{
		}
	}

	public class SrdiNbaScoreBugConfiguration : SrdiScoreBugConfiguration
	{
		[XmlIgnore]
		public override string Category => @"NBA Basketball";

		/// <summary>
		/// The XML file fills these public properties; when an element is missing, the deserializer
		/// keeps the initializer value, so keys default to empty and key types to "production".
		/// </summary>
		public string RenlavanNbaApiKey { get; set; } = string.Empty;
		public string RenlavanNbaApiKeyType { get; set; } = @"production";
		public string RenlavanNbdlApiKey { get; set; } = string.Empty;
		public string RenlavanNbdlApiKeyType { get; set; } = @"production";
		public string RenlavanWnbaApiKey { get; set; } = string.Empty;
		public string RenlavanWnbaApiKeyType { get; set; } = @"production";
		public string RenlavanReportsKey { get; set; } = string.Empty;
		public string NgssKey { get; set; } = string.Empty;

		public override void Load()
		{
			// The base runs first, so the CG settings are written and the project is loaded before
			// any plugin key is applied.
			base.Load();

			var nbaPlugin = PluginManager.Instance.Plugins.FirstOrDefault(x => x is SportsDataInterface.Plugins.RenlavanNba.RenlavanNbaPlugin);
			// The keys are skipped when the plugin is absent or its settings manager is not this
			// type.
			if (nbaPlugin?.SettingsManager is SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration.RenlavanNbaSettingsManager nbaSettings)
			{
				nbaSettings.EnableNgss = true;
				nbaSettings.NgssAuthorizationKey = NgssKey;
				// The endpoint is matched by a fixed id and becomes null if no listed endpoint has
				// it.
				nbaSettings.NgssEndPoint = nbaSettings.NgssEndPoints.FirstOrDefault(x => x.Id == @"dfcf6162-dce5-4ef4-868b-02fac073b706");

				nbaSettings.RenlavanNbaApiKey = RenlavanNbaApiKey;
				nbaSettings.RenlavanNbaApiKeyType = RenlavanNbaApiKeyType;
				nbaSettings.RenlavanNbdlApiKey = RenlavanNbdlApiKey;
				nbaSettings.RenlavanNbdlApiKeyType = RenlavanNbdlApiKeyType;
				nbaSettings.RenlavanWnbaApiKey = RenlavanWnbaApiKey;
				nbaSettings.RenlavanWnbaApiKeyType = RenlavanWnbaApiKeyType;
			}

			var reportsPlugin = PluginManager.Instance.Plugins.FirstOrDefault(x => x is SportsDataInterface.Plugins.RenlavanReports.RenlavanReportsPlugin);
			// As with the NBA plugin, a missing reports plugin means the reports key is never
			// applied.
			if (reportsPlugin?.SettingsManager is SportsDataInterface.Plugins.RenlavanReports.Domain.Configuration.RenlavanReportsSettingsManager reportsSettings)
			{
				reportsSettings.AuthorizationKey = RenlavanReportsKey;
			}
		}
	}
}
