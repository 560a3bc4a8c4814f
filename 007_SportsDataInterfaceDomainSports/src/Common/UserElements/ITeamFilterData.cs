/*
 * Full team list plus the subset the user has selected.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using System.Collections.Generic;
	using Sports.Common.Entities.Interfaces;

	#region Interface

	public interface ITeamFilterData
	{
		List<ITeam> Teams { get; }
		List<ITeam> SelectedTeams { get; }
	}

	#endregion
}
