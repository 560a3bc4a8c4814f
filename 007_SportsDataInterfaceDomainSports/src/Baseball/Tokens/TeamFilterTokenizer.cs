/*
 * Builds the per-team tokenizer for a team filter from the current game data of the page's data
 * service. It returns null when the state, page service or data service is missing, or when the
 * service is not a BaseballDataService.
 */
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class TeamFilterTokenizer : BaseTeamFilterTokenizer
	{
		public TeamFilterTokenizer(UserElement userElement)
			: base(userElement)
		{
		}

		protected override BaseTeamTokenizer GetTeamTokenizer(ITeam team)
		{
			var gameData = (base.State?.PageService?.DataService as BaseballDataService)?.CurrentGameData;

			if (gameData != null)
			{
				return new TeamTokenizer(gameData, team as Team);
			}

			return null;
		}
	}
}
