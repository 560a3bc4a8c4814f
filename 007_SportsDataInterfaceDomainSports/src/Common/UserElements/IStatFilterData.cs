/*
 * Selected stat categories and the single selected split.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using System.Collections.Generic;
	
	#region Interface
	public interface IStatFilterData {
		#region Properties

		List<StatFilterCategory> SelectedCategories { get; }
		/// <summary>
		/// Only one split is held, but any number of categories.
		/// </summary>
		StatFilterSplit SelectedSplit { get; }

		#endregion
	}
	#endregion
}
