/*
 * Updates statistics for a three-point attempt. Each attempt counts as a field goal try and a
 * three-point try, and a made one adds a fixed 3 points to the shooter, the team score and
 * plus/minus. Unlike free throws, plus/minus here uses the live on-court list.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands
{
    public class ThreePointShotActionCommand : IPlayByPlayActionCommand
    {
        public bool CanExecute(string actionType, string subType = null)
        {
            return actionType == "3pt";
        }


        public void Execute(PlayByPlayAction action, PlayByPlayState state)
        {
            var player = state.Player;

            var performance = player.Periods[action.Period - 1];
            performance.FieldGoalsAttempted++;
            performance.ThreePointsAttempted++;

            if (!action.IsScoringEvent)
            {
                return;
            }

            // For example, a made fastbreak three off a turnover in period 2 adds 3 to Points,
            // FastBreakPoints and PointsOffTurnovers in Periods[1] and 3 to the team score. Each
            // teammate on court, shooter included if listed, gets Plus 3, and each opponent on
            // court gets Minus 3.
            performance.Points += 3;
            performance.ThreePointsMade++;
            performance.FieldGoalsMade++;

            if (action.Qualifiers.Contains("2ndchance"))
                performance.SecondChancePoints += 3;
            if (action.Qualifiers.Contains("fastbreak"))
                performance.FastBreakPoints += 3;
            if (action.Qualifiers.Contains("fromturnover"))
                performance.PointsOffTurnovers += 3;
            if (action.Qualifiers.Contains("pointsinthepaint"))
                performance.PointsInPaint += 3;

            //
            // Increment teams score
            //
            state.Scores[action.TeamId.ToString()] += 3;

            //
            // Add plus/minus to players on court
            //
            state.CurrentlyOnCourt.Where(x => x.Metadata.TeamMetadata.Id == player.Metadata.TeamMetadata.Id).ToList()
                .ForEach(playerOnCourt => playerOnCourt.Periods[action.Period - 1].Plus += 3);

            //
            // Add minus/plus to players not on court.
            //
            state.CurrentlyOnCourt.Where(x => x.Metadata.TeamMetadata.Id != player.Metadata.TeamMetadata.Id).ToList()
                .ForEach(playerOnCourt => playerOnCourt.Periods[action.Period - 1].Minus += 3);
        }
    }
}
