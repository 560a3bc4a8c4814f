/*
 * League-wide scoreboard settings; with one game per page on, the maximum block value is 15 and
 * the block size is 2, otherwise both are 0.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaLeagueScoreboardPageProperties : NbaScoreboardPageProperties
    {
        public override int MaximumBlockValue => AssignOneGamePerPage ? 15 : 0;

        public override int BlockSize => AssignOneGamePerPage ? 2 : 0;
    }
}
