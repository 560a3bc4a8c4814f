/*
 * Maps an action type to the command that applies it to the game state. GetCommand returns the
 * first registered command whose CanExecute accepts the type, or null when none does, so callers
 * must check for null before executing. The commands shown ignore the subtype.
 */
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions
{
    public class PlayByPlayActionCommandFactory
    {
        private readonly List<IPlayByPlayActionCommand> _commands;

        public PlayByPlayActionCommandFactory()
        {
            // One shared instance of each command serves every call, so commands must hold no
            // per-action state; list order decides which one wins if two match.
            _commands = new List<IPlayByPlayActionCommand>
            {
                new SubstitutionActionCommand(),
                new ThreePointShotActionCommand(),
                new TwoPointShotActionCommand(),
                new FreeThrowActionCommand(),
                new AssistActionCommand(),
                new BlockActionCommand(),
                new StealActionCommand(),
                new FoulActionCommand(),
                new ReboundActionCommand(),
                new TurnoverActionCommand()
            };
        }

        public IPlayByPlayActionCommand GetCommand(string actionType, string subType = null)
        {
            return _commands.FirstOrDefault(cmd => cmd.CanExecute(actionType, subType));
        }
    }
}
