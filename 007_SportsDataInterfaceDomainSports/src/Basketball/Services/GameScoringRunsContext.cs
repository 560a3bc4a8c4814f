/*
 * Gives one token prefix for every field index, made from a run type that the page service has
 * already resolved, for example "lastXX" made into "last5".
 */
using System;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class GameScoringRunsContext : BasketballContext
    {
        public GameScoringRunsContext(BasketballPageService pageService, BasketballDataService dataService, String runType) 
            : base(pageService, dataService)
        {
            RunType = runType;
        }

        public String RunType { get; }

        public override string GetTokenPrefix(int fieldIndex)
        {
            return $"currentgame.scoringruns.{RunType}";
        }
    }
}
