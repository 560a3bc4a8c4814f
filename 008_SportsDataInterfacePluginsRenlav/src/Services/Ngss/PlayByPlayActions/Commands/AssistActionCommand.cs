/*
 * Counts an assist for state.Player in the action's period, where period 1 maps to Periods[0];
 * state.Player must already be set for this action.
 */
namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands
{
    public class AssistActionCommand : IPlayByPlayActionCommand
    {
        public bool CanExecute(string actionType, string subType = null)
        {
            return actionType == "assist";
        }

        public void Execute(PlayByPlayAction action, PlayByPlayState state)
        {
            state.Player.Periods[action.Period - 1].Assists++;
        }
    }
}
