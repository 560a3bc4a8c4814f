/*
 * Feeds the away and home teams from basketball game data into the shared team filter state. When
 * the page's data service is a basketball one, the constructor subscribes to game-data updates and
 * syncs once immediately, then again on every update.
 */
using System;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.Sports.Basketball.Services;

namespace SportsDataInterface.Domain.Sports.Basketball.UserElements
{
	public abstract class BasketballTeamFilterState: TeamFilterState
	{
		#region Members

		protected IBasketballDataService _dataService = null;

		#endregion


		#region Constructor

		public BasketballTeamFilterState(IPageService pageService, UserElement userElement): base(pageService, userElement)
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

		/// <summary>
		/// Virtual so derived states can supply teams differently; a null service or null game data
		/// passes null for both teams.
		/// </summary>
		protected virtual void SyncDataService()
		{
			var gameData = _dataService?.CurrentGameData;

			SyncTeams(gameData?.AwayTeam, gameData?.HomeTeam);
		}
		#endregion
	}
}
