/*
 * Adds one to the block count of state.Player for the action's period; period N updates Periods[N
 * - 1], so a period of 0 would index out of range.
 */
namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands
{
    public class BlockActionCommand : IPlayByPlayActionCommand
    {
        public bool CanExecute(string actionType, string subType = null)
        {
            return actionType == "block";
        }

        public void Execute(PlayByPlayAction action, PlayByPlayState state)
        {
            state.Player.Periods[action.Period - 1].Blocks++;
        }
    }
}
