/*
 * Division standings page settings with "AL" and "NL" page ranges, indexed pages, and block values
 * 1 through 4 stepping by 1.
 */
using SportsDataInterface.Domain.Projects;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects
{
    public class MlbDivisionStandingsPageProperties : PageProperties
    {
        public override IEnumerable<string> PageRanges => ["AL", "NL"];
        /// <summary>
        /// The range 1..4 with a block size of 1 yields four block values per league page: 1, 2, 3
        /// and 4.
        /// </summary>
        public override int BlockSize => 1;
        public override int MinimumBlockValue => 1;
        public override int MaximumBlockValue => 4;
        public override bool IsPageIndexed => true;
    }
}
