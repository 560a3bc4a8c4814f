/*
 * Editable stat filter settings: category count bounds, stat line format and separator, and the
 * enabled category and split keys.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using System.Collections.ObjectModel;

	#region Interface

	public interface IStatFilterProperties {
		#region Properties

		/// <summary>
		/// The minimum and maximum bound how many categories may be selected.
		/// </summary>
		int MinimumCategories { get; set; }
		int MaximumCategories { get; set; }

		string StatLineFormat { get; set; }
		string StatLineSeparator { get; set; }

		/// <summary>
		/// ObservableCollection, so changes to the enabled keys raise collection-change
		/// notifications.
		/// </summary>
		ObservableCollection<string> EnabledCategories { get; }
		ObservableCollection<string> EnabledSplits { get; }
		#endregion
	}

	#endregion
}
