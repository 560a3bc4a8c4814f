/*
 * Binds eight formatting settings to the shared FormattingManager under the "Formatting" group,
 * each property using its own name as the key. Nothing is cached here: every get reads the manager
 * and every set writes to it.
 */
namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using Domain.Configuration;

	/// <summary>
	/// The "Formatting" group of the formatting settings: name case styles, day and night times and
	/// the placeholder for missing values.
	/// </summary>
	public class FormattingViewModel : CategoryConfigurationViewModel
	{
		/// <summary>
		/// Every key in this class is read and written under this one group.
		/// </summary>
		private const string Group = "Formatting";

		private static T Get<T>(string key) => FormattingManager.Instance.GetProperty<T>(Group, key);

		private void Set<T>(string key, T value)
		{
			// PropertyChanged is raised only when SetProperty returns true, so a false result
			// sends no notification to bindings.
			if (FormattingManager.Instance.SetProperty(Group, key, value))
			{
				OnPropertyChanged(key);
			}
		}

		/// <summary>
		/// The key comes from nameof, so renaming a property changes its key and values stored
		/// under the old name are no longer read.
		/// </summary>
		public string NullValuePlaceholder { get => Get<string>(nameof(NullValuePlaceholder)); set => Set(nameof(NullValuePlaceholder), value); }
		public TextCaseStyle PlayerFirstNameStyle { get => Get<TextCaseStyle>(nameof(PlayerFirstNameStyle)); set => Set(nameof(PlayerFirstNameStyle), value); }
		public TextCaseStyle PlayerLastNameStyle { get => Get<TextCaseStyle>(nameof(PlayerLastNameStyle)); set => Set(nameof(PlayerLastNameStyle), value); }
		public TextCaseStyle TeamHometownStyle { get => Get<TextCaseStyle>(nameof(TeamHometownStyle)); set => Set(nameof(TeamHometownStyle), value); }
		public TextCaseStyle TeamNicknameStyle { get => Get<TextCaseStyle>(nameof(TeamNicknameStyle)); set => Set(nameof(TeamNicknameStyle), value); }
		public string DayTimeStyle { get => Get<string>(nameof(DayTimeStyle)); set => Set(nameof(DayTimeStyle), value); }
		public string NightTimeStyle { get => Get<string>(nameof(NightTimeStyle)); set => Set(nameof(NightTimeStyle), value); }
		public string DayNightTimeCutoffStyle { get => Get<string>(nameof(DayNightTimeCutoffStyle)); set => Set(nameof(DayNightTimeCutoffStyle), value); }
	}
}
