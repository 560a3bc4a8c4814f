/*
 * Supplies page-template data for one conference of the IST standings, taken from
 * RenlavanNbaDataService.IstStandings when the context is built. The zero-based ConferenceIndex
 * picks the conference, and tokens number conferences from one. Every field and the "Page.Teams"
 * variable get that conference's full team list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;

namespace SportsDataInterface.Plugins.RenlavanNba.Services
{
    public class RenlavanNbaIstStandingsConferenceContext : PageContextData
    {
        public RenlavanNbaIstStandingsConferenceContext(IPageService pageService, RenlavanNbaDataService dataService,
            int conferenceIndex) : base(pageService)
        {
            SeasonStandings = dataService.IstStandings;
            ConferenceIndex = conferenceIndex;
        }

        public SeasonStandings SeasonStandings { get; }

        public int ConferenceIndex { get; }

        /// <summary>
        /// Field 0 gets the conference-level prefix, and field n gets a team suffix. For example,
        /// ConferenceIndex 0 with field 3 gives "standings-ist.conference1.team3".
        /// </summary>
        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (fieldIndex)
            {
                case 0:
                    return $"standings-ist.conference{ConferenceIndex + 1}";
                default:
                    return $"standings-ist.conference{ConferenceIndex + 1}.team{fieldIndex}";
            }
        }

        /// <summary>
        /// Returns an empty entity list when there are no standings or conferences, or when
        /// ConferenceIndex is out of range, so callers never see an index error.
        /// </summary>
        private IEnumerable<object> GetEntities()
        {
            var list = new List<object>();

            if (SeasonStandings?.Conferences != null && 
                ConferenceIndex >= 0 && 
                ConferenceIndex < SeasonStandings.Conferences.Count())
            {
                var conference = SeasonStandings.Conferences.ElementAt(ConferenceIndex);

                list.AddRange(conference.GetConferenceStandingsTeams());
            }

            return CreateEntityList(list);
        }

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            if (name == "Page.Teams")
            {
                return GetEntities();
            }

            return base.EvaluateVariable(name);
        }

        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => GetEntities();
    }
}
