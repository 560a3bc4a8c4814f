/*
 * Keeps a team filter's away/home pair in step with the baseball game currently loaded. When the
 * page's data service is a baseball service, the constructor subscribes to GameDataUpdated, and
 * each update re-reads CurrentGameData and calls SyncTeams. With any other service, nothing is
 * subscribed and this class never calls SyncTeams.
 */
using System;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
    public abstract class BaseballTeamFilterState : TeamFilterState
    {
        private IBaseballDataService _dataService = null;

        public BaseballTeamFilterState(IPageService pageService, UserElement userElement) : base(pageService, userElement)
        {
            if (pageService?.DataService is IBaseballDataService dataService)
            {
                _dataService = dataService;
                _dataService.GameDataUpdated += DataService_GameDataUpdated;
                // Syncs right away so the filter reflects data loaded before the first update
                // event arrives.
                SyncDataService();
            }
        }

        private void DataService_GameDataUpdated(object sender, EventArgs e) => SyncDataService();

        private void SyncDataService()
        {
            IGameData gameData = _dataService?.CurrentGameData;
            // With no current game, both teams are passed as null.
            SyncTeams(gameData?.AwayTeam, gameData?.HomeTeam);
        }
    }
}
