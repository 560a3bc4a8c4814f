/*
 * Feeds basketball game data into the shared player filter state. When the page's data service is
 * a basketball one, the constructor subscribes to its game-data updates and syncs once
 * immediately; each later update syncs again. A sync passes the away and home teams, together with
 * their player lists, to the base SyncTeams.
 */
using System;

using TVGraphics.Tokens;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Tokens;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.Sports.Basketball.Services;

namespace SportsDataInterface.Domain.Sports.Basketball.UserElements
{
	public abstract class BasketballPlayerFilterState: PlayerFilterState
	{
		#region Members

		private IBasketballDataService _dataService = null;

		#endregion


		#region Constructor

		public BasketballPlayerFilterState(IPageService pageService, UserElement userElement): base(pageService, userElement)
		{
			if (pageService?.DataService is IBasketballDataService dataService)
			{
				_dataService = dataService;
				_dataService.GameDataUpdated += DataService_GameDataUpdated;
				SyncDataService();
			}
		}

		#endregion


		#region Event Handlers

		private void DataService_GameDataUpdated(object sender, EventArgs e)
		{
			SyncDataService();
		}

		protected override void SyncDataService()
		{
			var gameData = _dataService?.CurrentGameData;

			// A null service, game data or team becomes null for the matching arguments; each
			// player list comes from its own team.
			SyncTeams(gameData?.AwayTeam, gameData?.AwayTeam?.Players, gameData?.HomeTeam, gameData?.HomeTeam?.Players);
		}

		#endregion
	}
}
