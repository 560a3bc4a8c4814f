/*
 * Page context for one division's standings. The conference index is zero-based, while the
 * division index arrives as a string and is treated as one-based. It gives the division's teams
 * sorted by division rank, for the "Page.Teams" variable and for every field. Token prefixes show
 * the division number as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class StandingsDivisionContext : PageContextData
    {
        public StandingsDivisionContext(IPageService pageService, IBasketballDataService dataService, int conferenceIndex, string divisionIndex)
            : base(pageService)
        {
            SeasonStandings = dataService.SeasonStandings;
            ConferenceIndex = conferenceIndex;
            // Convert.ToInt32 turns null into 0, which then fails the range check below.
            // Non-numeric text throws here.
            DivisionIndex = Convert.ToInt32(divisionIndex);
        }

        public SeasonStandings SeasonStandings { get; }

        public int ConferenceIndex { get; }

        public int DivisionIndex { get; }

        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (fieldIndex)
            {
                case 0:
                    // For example, conference index 0 and division "2" give
                    // "standings.conference1.division2". Other fields add ".team" followed by the
                    // field index.
                    return $"standings.conference{ConferenceIndex + 1}.division{DivisionIndex}";
                default:
                    return $"standings.conference{ConferenceIndex + 1}.division{DivisionIndex}.team{fieldIndex}";
            }
        }

        private IEnumerable<object> GetEntities()
        {
            var items = new List<object>();
            if (SeasonStandings?.Conferences != null && ConferenceIndex >= 0 && ConferenceIndex < SeasonStandings.Conferences.Count())
            {
                ConferenceStandings conferenceStandings = SeasonStandings.Conferences.ElementAt(ConferenceIndex);
                // Range 1 to the division count. Division 2 is read at position 1. Out-of-range
                // values give an empty list.
                if (DivisionIndex > 0 && DivisionIndex <= conferenceStandings.Divisions.Count())
                {
                    DivisionStandings divisionStandings = conferenceStandings.Divisions.ElementAt(DivisionIndex - 1);

                    items.AddRange(divisionStandings.GetDivisionStandingsTeams());
                }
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

        /// <summary>
        /// The result is the same for every field index.
        /// </summary>
        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => GetEntities();
    }
}
