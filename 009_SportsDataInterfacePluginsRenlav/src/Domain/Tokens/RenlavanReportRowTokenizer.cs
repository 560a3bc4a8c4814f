/*
 * Base row tokenizer for Renlavan reports. It keeps the parent report tokenizer so the parent's
 * column mapper can resolve which roster player and team a row describes. It exposes that player
 * and team, along with an unformatted view of the row, as token objects.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanReportRowTokenizer : ReportRowTokenizer
    {
        public IEnumerable<object> ContextEntities { get; }

        public RenlavanReportRowTokenizer(RenlavanReportTokenizer parent, ReportResult reportResult, ReportRow reportRow) : base(reportResult, reportRow)
        {
            this.Parent = parent;
        }

        public RenlavanReportTokenizer Parent { get; }

		[TokenObject("$player")]
		public ReportPlayerTokenizer GetPlayer()
		{
			// The lookup runs again on every token request. The result is not cached.
			var player = this.FindPlayer();
			if (player != null)
			{
				return new ReportPlayerTokenizer(player);
			}
			return null;
		}

		[TokenObject("$team")]
		public ReportTeamTokenizer GetTeam()
		{
			// When the mapper finds no team for the row, the player's team is used instead. Null
			// is returned only when neither a team nor a player's team exists.
			var team = this.FindTeam();
			if (team != null)
			{
				return new ReportTeamTokenizer(team);
            }
            else
            {
                var player = this.FindPlayer();
                if (player?.Team != null)
                {
                    return new ReportTeamTokenizer(player?.Team);
                }
                else
                {
                    return null;
                }
            }
		}

		[TokenObject("$raw")]
		public ReportRowTokenizer GetRawData() => new RenlavanRawReportRowTokenizer(this);

        IRosterPlayer FindPlayer() => Parent.ColumnMapper.GetPlayerFromRow(this.ReportResult, this.ReportRow);

        IRosterTeam FindTeam() => Parent.ColumnMapper.GetTeamFromRow(this.ReportResult, this.ReportRow);
    }
}
