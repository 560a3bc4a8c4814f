/*
 * Applies a two-point shot action to the running game state. Every attempt adds one field goal
 * attempt to the shooter's split for that period. A made shot also adds points, the made count,
 * any qualifier-based point categories, the team score, and plus/minus for the players on court.
 */
using System;
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions.Commands;

public class TwoPointShotActionCommand : IPlayByPlayActionCommand
{
    public bool CanExecute(string actionType, string subType = null)
    {
        // subType is ignored, so every "2pt" action is handled here whatever its subtype.
        return actionType == "2pt";
    }
    
    public void Execute(PlayByPlayAction action, PlayByPlayState state)
    {
        var player = state.Player;
        // Periods is indexed from zero while action.Period counts from one, so period 3 reads
        // Periods[2].
        var playerSplitPeriod = player.Periods[action.Period - 1];
        
        playerSplitPeriod.FieldGoalsAttempted += 1;

        // A miss stops here, after only the attempt has been counted.
        if (!action.IsScoringEvent)
        {
            return;
        }
        
        playerSplitPeriod.Points += 2;
        playerSplitPeriod.FieldGoalsMade += 1;

        // A shot can carry several qualifiers, so these four checks are independent and one make
        // can add 2 to several categories at once.
        if (action.Qualifiers.Contains("2ndchance"))
        {
            playerSplitPeriod.SecondChancePoints += 2;
        }

        if (action.Qualifiers.Contains("fastbreak"))
        {
            playerSplitPeriod.FastBreakPoints += 2;
        }

        if (action.Qualifiers.Contains("fromturnover"))
        {
            playerSplitPeriod.PointsOffTurnovers += 2;
        }

        if (action.Qualifiers.Contains("pointsinthepaint"))
        {
            playerSplitPeriod.PointsInPaint += 2;
        }
        
        // Scores is keyed by the team id converted to a string.
        state.Scores[action.TeamId.ToString()] += 2;
        
        // Players on court from the shooter's team, the shooter included if listed, get +2 Plus,
        // and the opponents on court get +2 Minus.
        state.CurrentlyOnCourt
            .Where(x => x.Metadata.TeamMetadata.Id == player.Metadata.TeamMetadata.Id)
            .ToList()
            .ForEach(playerOnCourt => playerOnCourt.Periods[action.Period - 1].Plus += 2);
        
        state.CurrentlyOnCourt
            .Where(x => x.Metadata.TeamMetadata.Id != player.Metadata.TeamMetadata.Id)
            .ToList()
            .ForEach(playerOnCourt => playerOnCourt.Periods[action.Period - 1].Minus += 2);
    }
}
