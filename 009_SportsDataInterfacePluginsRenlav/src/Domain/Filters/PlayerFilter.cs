/*
 * A searchable player filter built from the named roster. Linked report variables come first, then
 * one entry for each player who has an id from the fixed provider name, and the constructor sorts
 * the values afterwards.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class PlayerFilter : Filter
    {
        private string _rosterName;

        public PlayerFilter(ReportExecutionContext context, string rosterName)
        {
            // This is set before LoadPlayers because that method reads it.
            _rosterName = rosterName;

            LoadPlayers(context);
            SortValues();
        }

        public override string Name => "Player";
        public override string Key => "playerIds";
        public override bool IsSearchable => true;
        public override bool SupportsRange => false;

        protected virtual void LoadPlayers(ReportExecutionContext context)
        {
            // Load any linked report variables...
            var linkedReportVariables = context.GetLinkedReportVariables("Player");
            foreach (var linkedReportVariable in linkedReportVariables)
            {
                // Linked variables get -1000 and the variable flag set to true, while roster
                // players get 0 and the flag set to false.
                AddValue(-1000, linkedReportVariable.Label, linkedReportVariable.Name, true);
            }

            var teams = RosterManager.Instance.GetTeams<IRosterTeam>(_rosterName);
            foreach (var team in teams)
            {
                foreach (var player in team.Players)
                {
                    // A player without an id for that provider is skipped, because the id is the
                    // value the entry sends.
                    var id = player.Providers.FirstOrDefault(x => x.ProviderName == "Radar360")?.Id;
                    if (id == null) continue;

                    // For example, a player A B on a team whose CityCode is XYZ is labelled "A B
                    // (XYZ)".
                    AddValue(0, player.FirstName + " " + player.LastName + " (" + team.CityCode + ")", id, false);
                }
            }
        }
    }
}
