/*
 * Records a foul for the action's player in the period it reports, choosing counters from the
 * subtype and, for subtypes other than flagrant, also from the descriptor. Before counting, every
 * foul copies the players on court into the in-game list that free-throw plus/minus reads. The
 * free throws that follow are then credited to the lineup present at the foul. An unknown subtype
 * changes no counter but still refreshes that list.
 */
namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands
{
    public class FoulActionCommand : IPlayByPlayActionCommand
    {
        public bool CanExecute(string actionType, string subType = null)
        {
            return actionType == "foul";
        }

        public void Execute(PlayByPlayAction action, PlayByPlayState state)
        {
            var player = state.Player;

            //
            // Reset players currently in game to current "in game" list.
            //
            state.CurrentlyInGame.Clear();
            // Clear runs first so the list is replaced rather than appended to; a player
            // substituted in before the free throws is not part of this copy.
            state.CurrentlyInGame.AddRange(state.CurrentlyOnCourt);

            int index = action.Period - 1;

            //
            // Increment sub type foul appropriately
            //
            switch (action.SubType)
            {
                case "personal":
                    {
                        player.Periods[index].PersonalFouls++;
                        break;
                    }
                // An offensive foul also counts as a personal foul.
                case "offensive":
                    {
                        player.Periods[index].OffensiveFouls++;
                        player.Periods[index].PersonalFouls++;
                        break;
                    }
                case "technical":
                    {
                        player.Periods[index].TechnicalFouls++;
                        break;
                    }
                case "drawn":
                    {
                        player.Periods[index].FoulsDrawn++;
                        break;
                    }
                case "flagrant":
                    {
                        player.Periods[index].FlagrantFouls++;
                        break;
                    }
            }
            
            //
            // Check for flagrant foul subtypes
            //
            if (!string.IsNullOrEmpty(action.Descriptor) && action.SubType != "flagrant")
            {
                // A personal foul with descriptor flagranttype1 adds one personal and one flagrant
                // foul; the flagrant subtype is excluded above so such a foul is not counted
                // twice.
                switch (action.Descriptor)
                {
                    case "flagranttype1":
                    case "flagranttype2":
                        {
                            player.Periods[index].FlagrantFouls++;
                            break;
                        }
                }
            }
        }
    }
}
