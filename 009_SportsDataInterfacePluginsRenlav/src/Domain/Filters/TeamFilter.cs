/*
 * A searchable team filter built from the named roster, plus an opponent variant that reuses the
 * same loading under another name and key. LoadTeams adds linked report variables, then
 * selected-game placeholders when the context has a linked report, then one entry for each roster
 * team that has an id from the fixed provider name. The constructor sorts the values afterwards.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class TeamFilter : Filter
    {
        private string _rosterName;

        public TeamFilter(ReportExecutionContext context, string rosterName)
        {
            // This is set before LoadTeams, which reads it; overrides of LoadTeams also run from
            // here, before their own constructor bodies.
            _rosterName = rosterName;

            LoadTeams(context);
            SortValues();
        }

        public override string Name => "Team";
        public override string Key => "teamIds";
        public override bool IsSearchable => true;
        public override bool SupportsRange => false;

        protected virtual void LoadTeams(ReportExecutionContext context)
        {
            // Load any linked report variables...
            var linkedReportVariables = context.GetLinkedReportVariables("Team");
            foreach (var linkedReportVariable in linkedReportVariables)
            {
                AddValue(-1000, linkedReportVariable.Label, linkedReportVariable.Name, true);
            }

            // The selected-game placeholders are added only when there is a linked report, with
            // numbers from -500 to -489, which fall between the linked variables at -1000 and the
            // teams at 0.
            if (context.HasLinkedReport)
            {
                AddValue(-500, "Away Team (Selected Game)", "SelectedGame.AwayTeam", true);
                AddValue(-499, "Home Team (Selected Game)", "SelectedGame.HomeTeam", true);
                AddValue(-495, "Preferred Team (Selected Game)", "SelectedGame.PreferredTeam", true);
                AddValue(-494, "Preferred Opponent (Selected Game)", "SelectedGame.PreferredOpponent", true);
                AddValue(-490, "Winning Team (Selected Game)", "SelectedGame.WinningTeam", true);
                AddValue(-489, "Losing Team (Selected Game)", "SelectedGame.LosingTeam", true);
            }

            var teams = RosterManager.Instance.GetTeams<IRosterTeam>(_rosterName);
            foreach (var team in teams)
            {
                // A team without an id for that provider is skipped; teams that are kept are
                // labelled "Hometown Nickname".
                var id = team.Providers.FirstOrDefault(x => x.ProviderName == "Radar360")?.Id;
                if (id == null) continue;

                AddValue(0, team.Hometown + " " + team.Nickname, id, false);
            }
        }
    }

    /// <summary>
    /// Offers the same values as TeamFilter, but sends them under "opponentIds" instead of
    /// "teamIds".
    /// </summary>
    public class OpponentTeamFilter : TeamFilter
    {
        public OpponentTeamFilter(ReportExecutionContext context, string rosterName) : base(context, rosterName)
        {

        }

        public override string Name => "Opponent Team";
        public override string Key => "opponentIds";
    }
}
