/*
 * Supplies one division's standings teams and their token prefixes. The conference index is
 * zero-based and is shifted by one only in tokens. The division index is parsed from a string and
 * is one-based in both the lookup and the tokens. The same list answers Page.Teams and every
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Sports.Baseball.Entities.Standings;
using SportsDataInterface.Domain.Sports.Baseball.Extensions;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class StandingsDivisionContext : BaseballContext
    {
        public SeasonStandings SeasonStandings { get; }
        public int ConferenceIndex { get; }
        public int DivisionIndex { get; }

        public StandingsDivisionContext(BaseballPageService pageService, BaseballDataService dataService, int conferenceIndex, string divisionIndex)
            : base(pageService, dataService)
        {
            SeasonStandings = dataService.SeasonStandings;
            ConferenceIndex = conferenceIndex;
            // Convert.ToInt32 returns 0 for a null string, which then matches no division; it
            // throws a FormatException on non-numeric text.
            DivisionIndex   = Convert.ToInt32(divisionIndex);
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            switch (fieldIndex)
            {
                // Example: conference index 0, division "2" and field 3 give
                // standings.conference1.division2.team3.
                case 0: return $@"standings.conference{ConferenceIndex + 1}.division{DivisionIndex}";
                default: return $@"standings.conference{ConferenceIndex + 1}.division{DivisionIndex}.team{fieldIndex}";
            }
        }

        private IEnumerable<object> GetEntities()
        {
            var entities = new List<object>();
            // Missing standings or an out-of-range conference index give an empty list.
            if ((SeasonStandings?.Conferences != null) && (ConferenceIndex >= 0) && (ConferenceIndex < SeasonStandings.Conferences.Count()))
            {
                var conferenceStandings = SeasonStandings.Conferences.ElementAt(ConferenceIndex);
                // The division index is checked as one-based: 1 maps to the first division, and 0
                // or any value above the division count gives an empty list.
                if ((DivisionIndex > 0) && (DivisionIndex <= conferenceStandings.Divisions.Count()))
                {
                    var divisionStandings = conferenceStandings.Divisions.ElementAt(DivisionIndex - 1);
                    entities.AddRange(divisionStandings.GetDivisionStandingsTeams());
                }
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
