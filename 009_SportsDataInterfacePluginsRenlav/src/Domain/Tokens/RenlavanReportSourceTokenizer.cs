/*
 * Resolves the named objects of one report filter source to report rows. A source token looks up
 * the object by name, maps a player or team to its roster entry under the parent's roster name,
 * and asks the parent's column mapper for the matching row. The row is wrapped by the parent's row
 * tokenizer factory. A failed step anywhere along that chain yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.UserElements;
using TVGraphics.Tokens;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public class RenlavanReportSourceTokenizer : BaseTokenizer
    {
        public RenlavanReportSourceTokenizer(ReportResult reportResult, IReportFilterSource source, RenlavanReportTokenizer parent)
        {
            ReportResult = reportResult;
            Source = source;
            Parent = parent;
        }

        public ReportResult ReportResult { get; }
        public IReportFilterSource Source { get; }
        public RenlavanReportTokenizer Parent { get; }

        [TokenArray("source", "(?'name'.+)", TokenType.String)]
        public ReportRowTokenizer GetSourceRow(Match match)
		{
			// Source is null when the sources tokenizer found no element with the requested name,
			// so that case ends here instead of throwing.
			if (this.ReportResult == null || this.Source == null)
			{
				return null;
			}

			string name = match.Groups["name"].Value;
			// With duplicate names, the first object wins. An unknown name gives a null object,
			// both type checks below fail, and the method returns null.
			var reportObject = this.Source.ReportFilterSourceObjects.FirstOrDefault(x => x.Name == name)?.Object;
			
			// Player
			var player = reportObject as IPlayer;
			if (player != null)
			{						
                // Players are matched by Id. Teams, further down, are matched by Metadata.Id.
                var rosterPlayer = RosterManager.Instance.GetPlayer<IRosterPlayer>(Parent.RosterName, player.Id);
				if (rosterPlayer != null)
				{
					var row = this.Parent.ColumnMapper.GetRowFromPlayer(this.ReportResult, rosterPlayer);
					// A player found in the roster can still lack a report row. In that case the
					// team check runs next.
					if (row != null)
					{
						return this.Parent.GetRowTokenizer(this.ReportResult, row);
					}
				}                
			}

			// Team
			var team = reportObject as ITeam;
			if (team != null)
			{
				var rosterTeam = RosterManager.Instance.GetTeam<IRosterTeam>(Parent.RosterName, team.Metadata.Id);				
				if (rosterTeam != null)
				{
					var row = this.Parent.ColumnMapper.GetRowFromTeam(this.ReportResult, rosterTeam);									
					if (row != null)
					{
						return this.Parent.GetRowTokenizer(this.ReportResult, row);
					}
				}             
			}

			return null;
		}

		[TokenArrayElements("source")]
		public IEnumerable<string> GetSourceRowElements()
		{
			// A null source gives a null element list rather than an empty one.
			return this.Source?.ReportFilterSourceObjects.Select(x => x.Name);
		}
    }
}
