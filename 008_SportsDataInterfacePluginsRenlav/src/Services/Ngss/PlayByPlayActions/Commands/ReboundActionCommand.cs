/*
 * Counts a rebound for state.Player in the action's period, and also adds it to the defensive or
 * offensive total when the subtype names one.
 */
namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands
{
    public class ReboundActionCommand : IPlayByPlayActionCommand
    {
        public bool CanExecute(string actionType, string subType = null)
        {
            return actionType == "rebound";
        }

        public void Execute(PlayByPlayAction action, PlayByPlayState state)
        {
            var player = state.Player;
            var performance = player.Periods[action.Period - 1];

            // The pre-increment followed by assignment raises the count by exactly one; subtypes
            // other than defensive or offensive count only in this total.
            performance.Rebounds = ++performance.Rebounds;

            if (action.SubType == "defensive")
                performance.DefensiveRebounds = ++performance.DefensiveRebounds;

            if (action.SubType == "offensive")
                performance.OffensiveRebounds = ++performance.OffensiveRebounds;
        }
    }
}
