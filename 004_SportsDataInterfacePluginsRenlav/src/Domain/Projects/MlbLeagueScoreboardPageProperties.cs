/*
 * League-wide scoreboard page settings whose one-game-per-page blocks span 1 to 15 in steps of 2.
 */
namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects
{
    public class MlbLeagueScoreboardPageProperties : MlbScoreboardPageProperties
    {
        /// <summary>
        /// With the flag on, the values run 1, 3, 5 … 15 from the base minimum of 1. With it off,
        /// both values are 0.
        /// </summary>
        public override int MaximumBlockValue => AssignOneGamePerPage ? 15 : 0;
        public override int BlockSize => AssignOneGamePerPage ? 2 : 0;
    }
}
