/*
 * Scoreboard page settings split by conference into two page ranges, Eastern and Western.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaConferenceScoreboardPageProperties : NbaScoreboardPageProperties
    {
        public override IEnumerable<string> PageRanges => new[] { "Eastern", "Western" };


        /// <summary>
        /// With one game per page on, the maximum block value is 9 and the block size is 1; with it
        /// off, both are 0.
        /// </summary>
        public override int MaximumBlockValue => AssignOneGamePerPage ? 9 : 0;

        public override int BlockSize => AssignOneGamePerPage ? 1 : 0;
    }
}
