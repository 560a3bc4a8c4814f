/*
 * Updates statistics for one free throw. The attempt always counts, and a made one adds its points
 * to the shooter, the team score and the plus/minus of the in-game list that the last foul copied
 * from the court. The points come from ShotInformation, which is 1 except under the NBDL rule. For
 * example, on the nbdl roster with the rule enabled, a made "1for3" free throw in period 2 adds 3
 * everywhere.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands
{
    public class FreeThrowActionCommand : IPlayByPlayActionCommand
    {
        public bool CanExecute(string actionType, string subType = null)
        {
            return actionType == "freethrow";
        }
        
        public void Execute(PlayByPlayAction action, PlayByPlayState state)
        {
            var player = state.Player;

            var performance = player.Periods[action.Period - 1];
            performance.FreeThrowsAttempted++;

            if (!action.IsScoringEvent)
            {
                return;
            }

            // ShotInformation is built for every attempted shot, and a freethrow always is one, so
            // it is set here.
            int shotPoints = action.ShotInformation.PointsAwarded;

            performance.Points += shotPoints;
            performance.FreeThrowsMade++;

            // Each qualifier adds the same points to its own category, so one free throw can count
            // toward several.
            if (action.Qualifiers.Contains("2ndchance"))
                performance.SecondChancePoints += shotPoints;
            if (action.Qualifiers.Contains("fastbreak"))
                performance.FastBreakPoints += shotPoints;
            if (action.Qualifiers.Contains("fromturnover"))
                performance.PointsOffTurnovers += shotPoints;
            if (action.Qualifiers.Contains("pointsinthepaint"))
                performance.PointsInPaint += shotPoints;

            //
            // Increment teams score
            //
            state.Scores[action.TeamId.ToString()] += shotPoints;

            //
            // Add plus/minus to players on court
            //
            state.CurrentlyInGame.Where(x => x.Metadata.TeamMetadata.Id == player.Metadata.TeamMetadata.Id).ToList().
                ForEach(playerOnCourt => playerOnCourt.Periods[action.Period - 1].Plus += shotPoints);

            //
            // Add minus/plus to players not on court.
            //
            state.CurrentlyInGame.Where(x => x.Metadata.TeamMetadata.Id != player.Metadata.TeamMetadata.Id).ToList().
                ForEach(playerOnCourt => playerOnCourt.Periods[action.Period - 1].Minus += shotPoints);
        }
    }
}
