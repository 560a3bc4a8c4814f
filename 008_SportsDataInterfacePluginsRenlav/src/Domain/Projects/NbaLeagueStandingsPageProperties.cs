/*
 * League standings settings whose only change to the base is marking pages as indexed.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Projects
{
    public class NbaLeagueStandingsPageProperties : PageProperties
    {
        public override bool IsPageIndexed => true;
    }
}
