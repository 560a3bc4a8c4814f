/*
 * Page context for league-wide standings. It flattens all conferences and divisions into one list
 * sorted by league rank, and uses it for the "Page.Teams" variable and for every field. The
 * standings are taken from the data service once, at creation.
 */
using System.Collections.Generic;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class StandingsLeagueContext : PageContextData
    {
        public StandingsLeagueContext(IPageService pageService, IBasketballDataService dataService)
            : base(pageService)
        {
            SeasonStandings = dataService.SeasonStandings;
        }

        public SeasonStandings SeasonStandings { get; }

        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (fieldIndex)
            {
                case 0:
                    // Field 0 is "standings"; field 2, for example, gives "standings.team2".
                    return "standings";
                default:
                    return $"standings.team{fieldIndex}";
            }
        }

        private IEnumerable<object> GetEntities()
        {
            var items = new List<object>();
            // Without standings the list is empty, but it still goes through CreateEntityList.
            if (SeasonStandings != null)
            {
                items.AddRange(SeasonStandings.GetLeagueStandingsTeams());
            }

            return CreateEntityList(items);
        }

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            return name switch
            {
                "Page.Teams" => GetEntities(),
                _ => base.EvaluateVariable(name),
            };
        }

        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => GetEntities();
    }
}
