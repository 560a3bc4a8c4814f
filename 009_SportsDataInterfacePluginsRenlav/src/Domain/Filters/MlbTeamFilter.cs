/*
 * A team filter with extra batting-team and pitching-team placeholders for the selected game.
 */
using SportsDataInterface.Domain.ReportServices;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class MlbTeamFilter : TeamFilter
    {
        public MlbTeamFilter(ReportExecutionContext context, string rosterName) : base(context, rosterName)
        {

        }

        protected override void LoadTeams(ReportExecutionContext context)
        {
            // This override runs inside the base constructor, so any field this class might
            // declare would still be unset here.
            base.LoadTeams(context);

            AddValue(-480, "Batting Team (Selected Game)", "SelectedGame.BattingTeam", true);
            AddValue(-479, "Pitching Team (Selected Game)", "SelectedGame.PitchingTeam", true);
        }
    }
}
