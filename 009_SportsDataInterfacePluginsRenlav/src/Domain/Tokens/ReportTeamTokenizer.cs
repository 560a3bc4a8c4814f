/*
 * Exposes a roster team, as returned by a row's $team token, through the base team tokens with
 * nothing added.
 */
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class ReportTeamTokenizer : BaseTeamTokenizer
    {
        public ReportTeamTokenizer(IRosterTeam team)
            : base(team)
        {
        }
    }
}
