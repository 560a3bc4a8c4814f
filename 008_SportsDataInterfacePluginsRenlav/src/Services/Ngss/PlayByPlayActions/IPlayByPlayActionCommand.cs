/*
 * Contract pairing a check on an action type, with an optional subtype, with a step that applies a
 * play-by-play action to shared state.
 */
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions
{
    public interface IPlayByPlayActionCommand
    {
        bool CanExecute(string actionType, string subType = null);
        void Execute(PlayByPlayAction action, PlayByPlayState state);
    }
}
