/*
 * Supplies one conference's standings teams and their token prefixes to a page. The season
 * standings are taken from the data service once, at construction. The postseason flag chooses
 * both the team ordering (postseason or conference standings) and the token name. The same list
 * answers Page.Teams and every field.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Baseball.Extensions;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class StandingsConferenceContext : PageContextData
    {
        public SeasonStandings SeasonStandings { get; }
        public int ConferenceIndex { get; }
        public bool UsePostseasonSorting { get; }

        public StandingsConferenceContext(IPageService pageService, IBaseballDataService dataService, int conferenceIndex, bool usePostseasonSorting)
            : base(pageService)
        {
            // Only the reference is stored, so if the service later replaces its SeasonStandings
            // object, this context does not see the new one.
            SeasonStandings = dataService.SeasonStandings;
            ConferenceIndex = conferenceIndex;
            UsePostseasonSorting = usePostseasonSorting;
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            // Example: conference index 1 with postseason sorting and field 2 gives
            // standings.conference2.psteam2; field 0 gives standings.conference2.
            var token = UsePostseasonSorting ? @"psteam" : @"team";
            switch (fieldIndex)
            {
                case 0: return $@"standings.conference{ConferenceIndex + 1}";
                default: return $@"standings.conference{ConferenceIndex + 1}.{token}{fieldIndex}";
            }
        }

        private IEnumerable<object> GetEntities()
        {
            var entities = new List<object>();
            // Missing standings or an out-of-range conference index give an empty list instead of
            // an exception; the index is zero-based here.
            if ((SeasonStandings?.Conferences != null) && (ConferenceIndex >= 0) && (ConferenceIndex < SeasonStandings.Conferences.Count()))
            {
                var conferenceStandings = SeasonStandings.Conferences.ElementAt(ConferenceIndex);
                if (UsePostseasonSorting) entities.AddRange(conferenceStandings.GetPostseasonStandingsTeams());
                else entities.AddRange(conferenceStandings.GetConferenceStandingsTeams());
            }
            return CreateEntityList(entities);
        }

        public override IEnumerable<object> EvaluateVariable(string name)
        {
            switch (name)
            {
                case @"Page.Teams": return GetEntities();
                default: return base.EvaluateVariable(name);
            }
        }

        public override IEnumerable<object> GetFieldEntities(int fieldIndex) => GetEntities();

        #endregion
    }
}
