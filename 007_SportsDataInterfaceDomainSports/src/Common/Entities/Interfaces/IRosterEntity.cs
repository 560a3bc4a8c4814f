/*
 * Base for roster items: an id, provider references and the roster the item belongs to.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {
	using System.Collections.Generic;

	public interface IRosterEntity {
		#region Properties
		string Id { get; }
		/// <summary>
		/// The provider references tie the roster item to external data sources.
		/// </summary>
		IEnumerable<RosterProviderReference> Providers { get; }
		IRoster Roster { get; }
		#endregion
	}
}
