/*
 * Division standings settings with two indexed page ranges, Eastern and Western, and block values
 * from 1 to 3 with a block size of 1.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaDivisionStandingsPageProperties : PageProperties
    {
        public override IEnumerable<string> PageRanges => new[] { "Eastern", "Western" };

        public override int BlockSize => 1;

        public override int MinimumBlockValue => 1;

        public override int MaximumBlockValue => 3;

        public override bool IsPageIndexed => true;
    }
}
