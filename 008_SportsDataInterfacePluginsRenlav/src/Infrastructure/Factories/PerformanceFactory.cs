/*
 * Copies one API period's statistics into a Performance and turns each missing count into 0, so
 * the result always holds numbers. Period minutes are parsed with Helpers.ParseGameClock.
 * RegulationPeriod compares the upper-cased period Type with "REG", so "reg" and "Reg" also match,
 * and Type must not be null.
 */
using System;
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using SportsDataInterface.Domain.Sports.Basketball.Entities;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure.Factories
{
    internal static class PerformanceFactory
    {
        /// <summary>
        /// apiPeriod and its Type are dereferenced without checks, so both must be present.
        /// </summary>
        internal static Performance Create(Period apiPeriod)
        {
            // A null count becomes 0, e.g. a period with no FieldGoalsAtt yields
            // FieldGoalsAttempted 0; Plus and Minus are stored separately rather than combined
            // into a net value.
            return new Performance()
            {
                Period = apiPeriod.Sequence,
                RegulationPeriod = apiPeriod.Type.ToUpper().Equals("REG"),

                Points = apiPeriod.Points.GetValueOrDefault(),
                Assists = apiPeriod.Assists.GetValueOrDefault(),

                Blocks = apiPeriod.Blocks.GetValueOrDefault(),
                PersonalFouls = apiPeriod.PersonalFouls.GetValueOrDefault(),
                TechnicalFouls = apiPeriod.TechFouls.GetValueOrDefault(),
                FoulsDrawn = apiPeriod.FoulsDrawn.GetValueOrDefault(),
                OffensiveFouls = apiPeriod.OffensiveFouls.GetValueOrDefault(),
                FlagrantFouls = apiPeriod.FlagrantFouls.GetValueOrDefault(),

                Rebounds = apiPeriod.Rebounds.GetValueOrDefault(),
                TeamRebounds = apiPeriod.TeamRebounds.GetValueOrDefault(),
                Steals = apiPeriod.Steals.GetValueOrDefault(),
                Turnovers = apiPeriod.Turnovers.GetValueOrDefault(),

                FieldGoalsMade = apiPeriod.FieldGoalsMade.GetValueOrDefault(),
                FieldGoalsAttempted = apiPeriod.FieldGoalsAtt.GetValueOrDefault(),
                ThreePointsMade = apiPeriod.ThreePointsMade.GetValueOrDefault(),
                ThreePointsAttempted = apiPeriod.ThreePointsAtt.GetValueOrDefault(),
                FreeThrowsMade = apiPeriod.FreeThrowsMade.GetValueOrDefault(),
                FreeThrowsAttempted = apiPeriod.FreeThrowsAtt.GetValueOrDefault(),

                Minutes = Helpers.ParseGameClock(apiPeriod.Minutes),

                OffensiveRebounds = apiPeriod.OffensiveRebounds.GetValueOrDefault(),
                DefensiveRebounds = apiPeriod.DefensiveRebounds.GetValueOrDefault(),

                PointsOffTurnovers = apiPeriod.PointsOffTurnovers.GetValueOrDefault(),
                FastBreakPoints = apiPeriod.FastBreakPts.GetValueOrDefault(),
                SecondChancePoints = apiPeriod.SecondChancePts.GetValueOrDefault(),
                PointsInPaint = apiPeriod.PointsInPaint.GetValueOrDefault(),

                Plus = apiPeriod.Plus.GetValueOrDefault(),
                Minus = apiPeriod.Minus.GetValueOrDefault()
            };
        }
    }
}
