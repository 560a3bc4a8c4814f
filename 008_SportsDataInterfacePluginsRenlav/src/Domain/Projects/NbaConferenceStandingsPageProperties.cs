/*
 * Standings page settings that split pages into Eastern and Western ranges and mark pages as
 * indexed.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaConferenceStandingsPageProperties : PageProperties
    {
        public override IEnumerable<string> PageRanges => new[] {"Eastern", "Western"};

        public override bool IsPageIndexed => true;
    }
}
