/*
 * Scoreboard page settings split by league into "AL" and "NL" pages, with one-game-per-page blocks
 * numbered up to 9.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects
{
    public class MlbConferenceScoreboardPageProperties : MlbScoreboardPageProperties
    {
        public override IEnumerable<string> PageRanges => ["AL", "NL"];
        /// <summary>
        /// When AssignOneGamePerPage is on, block values run from the base minimum of 1 up to 9 in
        /// steps of 1. When it is off, both values are 0.
        /// </summary>
        public override int MaximumBlockValue => AssignOneGamePerPage ? 9 : 0;
        public override int BlockSize => AssignOneGamePerPage ? 1 : 0;
    }
}
