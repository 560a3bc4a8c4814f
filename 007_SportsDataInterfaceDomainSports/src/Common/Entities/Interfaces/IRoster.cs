/*
 * Named roster made up of roster teams.
 */
namespace SportsDataInterface.Domain.Sports.Common.Entities.Interfaces {
	using System.Collections.Generic;
	public interface IRoster {
		#region Properties
		string Name { get; set; }
		IEnumerable<IRosterTeam> Teams { get; }
		#endregion
	}
}
