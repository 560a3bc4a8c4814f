/*
 * Keeps the on-court list current: subtype "in" adds state.Player, "out" removes it, and any other
 * subtype changes nothing.
 */
namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands
{
    public class SubstitutionActionCommand : IPlayByPlayActionCommand
    {
        public bool CanExecute(string actionType, string subType = null)
        {
            return actionType == "substitution";
        }

        public void Execute(PlayByPlayAction action, PlayByPlayState state)
        {
            switch (action.SubType)
            {
                case "in":
                    // Add does not check for an existing entry, and Remove drops only the first
                    // match.
                    state.CurrentlyOnCourt?.Add(state.Player);
                    break;
                case "out":
                    state.CurrentlyOnCourt?.Remove(state.Player);
                    break;
            }
        }
    }
}
