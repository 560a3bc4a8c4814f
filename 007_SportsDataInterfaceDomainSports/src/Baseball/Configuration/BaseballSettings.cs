/*
 * Settings class that stores two user-scoped boolean values and exposes them through one shared,
 * synchronized instance. Each property reads and writes the settings indexer under its own name.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Configuration {
	using System.Configuration;
	
	
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.12.0.0")]
	internal sealed partial class BaseballSettings : global::System.Configuration.ApplicationSettingsBase {
		
		/// <summary>
		/// ApplicationSettingsBase.Synchronized wraps the instance so that access from several
		/// threads goes through one lock. Every caller of Default shares this single object.
		/// </summary>
		private static BaseballSettings defaultInstance = ((BaseballSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BaseballSettings())));
		
		public static BaseballSettings Default {
			get {
				return defaultInstance;
			}
		}
		
		/// <summary>
		/// User-scoped with a default of False, so a user config that has never stored a value
		/// reads as false.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool EnableJackieRobinsonUniformOverride {
			get {
				return ((bool)(this["EnableJackieRobinsonUniformOverride"]));
			}
			set {
				this["EnableJackieRobinsonUniformOverride"] = value;
			}
		}
		
		/// <summary>
		/// Defaults to True, so a fresh user config reports true until a caller saves false.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool UpgradeRequired {
			get {
				return ((bool)(this["UpgradeRequired"]));
			}
			set {
				this["UpgradeRequired"] = value;
			}
		}
	}
}
