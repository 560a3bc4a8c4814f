/*
 * An opponent-team filter that adds batting-team and pitching-team placeholders for the selected
 * game after the base entries.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class MlbOpponentTeamFilter : OpponentTeamFilter
    {
        public MlbOpponentTeamFilter(ReportExecutionContext context, string rosterName) : base(context, rosterName)
        {

        }

        protected override void LoadTeams(ReportExecutionContext context)
        {
            base.LoadTeams(context);

            // These are added whether or not the context has a linked report, unlike the base
            // class's selected-game entries, and they are sorted with the rest by the TeamFilter
            // constructor.
            AddValue(-480, "Batting Team (Selected Game)", "SelectedGame.BattingTeam", true);
            AddValue(-479, "Pitching Team (Selected Game)", "SelectedGame.PitchingTeam", true);
        }
    }
}
