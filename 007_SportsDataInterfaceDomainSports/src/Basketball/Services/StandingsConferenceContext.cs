/*
 * Page context for one conference's standings, chosen by a zero-based conference index. It takes
 * the season standings from the data service when it is created. On request it gives that
 * conference's teams sorted by conference rank, for the "Page.Teams" variable and for every field.
 * It also builds token prefixes numbered from one.
 */
using System.Collections.Generic;
using System.Linq;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class StandingsConferenceContext : PageContextData
    {
        public StandingsConferenceContext(IPageService pageService, IBasketballDataService dataService, int conferenceIndex)
            : base(pageService)
        {
            SeasonStandings = dataService.SeasonStandings;
            ConferenceIndex = conferenceIndex;
        }

        public SeasonStandings SeasonStandings { get; }

        public int ConferenceIndex { get; }

        public override string GetTokenPrefix(int fieldIndex)
        {
            // Field 0 names the conference, and other fields name a team. For example, index 0
            // with field 3 gives "standings.conference1.team3".
            switch (fieldIndex)
            {
                case 0:
                    return $"standings.conference{ConferenceIndex + 1}";
                default:
                    return $"standings.conference{ConferenceIndex + 1}.team{fieldIndex}";
            }
        }

        private IEnumerable<object> GetEntities()
        {
            var items = new List<object>();
            // A missing standings object, or an index out of range, yields an empty list and not
            // an error.
            if (SeasonStandings?.Conferences != null && ConferenceIndex >= 0 && ConferenceIndex < SeasonStandings.Conferences.Count())
            {
                ConferenceStandings conferenceStandings = SeasonStandings.Conferences.ElementAt(ConferenceIndex);
                items.AddRange(conferenceStandings.GetConferenceStandingsTeams());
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
        /// Every field gets the same team list. The field index is not used.
        /// </summary>
        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => GetEntities();
    }
}
