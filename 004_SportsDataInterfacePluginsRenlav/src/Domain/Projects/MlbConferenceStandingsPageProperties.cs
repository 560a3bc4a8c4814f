/*
 * Conference standings page settings that split pages by league ("AL" and "NL") and mark the pages
 * as indexed.
 */
using SportsDataInterface.Domain.Sports.Baseball.Projects;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanMlb.Domain.Projects
{
    public class MlbConferenceStandingsPageProperties : ConferenceStandingsPageProperties
    {
        public override IEnumerable<string> PageRanges => ["AL", "NL"];
        public override bool IsPageIndexed => true;
    }
}
