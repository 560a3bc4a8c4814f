/*
 * Supplies page-template data for one division of one IST standings conference. The conference is
 * chosen by a zero-based index and the division by a one-based index parsed from a string. Tokens
 * and the "Page.Teams" variable both come from that single division's team list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Basketball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;

namespace SportsDataInterface.Plugins.RenlavanNba.Services
{
    public class RenlavanNbaIstStandingsDivisionContext : PageContextData
    {
        public RenlavanNbaIstStandingsDivisionContext(IPageService pageService, RenlavanNbaDataService dataService, 
            int conferenceIndex, string divisionIndex) : base(pageService)
        {
            SeasonStandings = dataService.IstStandings;
            ConferenceIndex = conferenceIndex;
            // Convert.ToInt32 turns a null string into 0, which later yields an empty team list,
            // and throws on non-numeric text.
            DivisionIndex = Convert.ToInt32(divisionIndex);
        }

        public SeasonStandings SeasonStandings { get; }

        public int ConferenceIndex { get; }

        public int DivisionIndex { get; }

        /// <summary>
        /// For example, ConferenceIndex 1 with division "2" and field 4 gives
        /// "standings-ist.conference2.division2.team4". The division number appears in the token as
        /// given, with no offset.
        /// </summary>
        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (fieldIndex)
            {
                case 0:
                    return $"standings-ist.conference{ConferenceIndex + 1}.division{DivisionIndex}";
                default:
                    return $"standings-ist.conference{ConferenceIndex + 1}.division{DivisionIndex}.team{fieldIndex}";
            }
        }

        private IEnumerable<object> GetEntities()
        {
            var list = new List<object>();

            if (SeasonStandings?.Conferences != null && 
                ConferenceIndex >= 0 && 
                ConferenceIndex < SeasonStandings.Conferences.Count())
            {
                var conference = SeasonStandings.Conferences.ElementAt(ConferenceIndex);

                // DivisionIndex is one-based: 1 selects the first division, and 0 or a value above
                // the division count leaves the list empty.
                if (DivisionIndex > 0 && DivisionIndex <= conference.Divisions.Count())
                {
                    var division = conference.Divisions.ElementAt(DivisionIndex - 1);

                    list.AddRange(division.GetDivisionStandingsTeams());
                }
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
