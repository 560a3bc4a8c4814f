/*
 * Abstract report tokenizer that each sport completes with a column mapper, a roster name and a
 * row tokenizer factory. The data token finds the row for the context entity, a player or a team,
 * at the 1-based Index. The row token takes the report row at that same Index. The sources token
 * gathers the page's filter sources that belong to this report's service. All rows are built
 * through GetRowTokenizer so subclass formatting applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping;
using SportsDataInterface.Domain.UserElements;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Tokens
{
    public abstract class RenlavanReportTokenizer : ReportTokenizer
    {        
        public abstract ColumnMapper ColumnMapper { get; }

        public abstract string RosterName { get; }

        public Page Page { get; }
        public IEnumerable<object> ContextEntities { get; }

        /// <summary>
        /// 1-based position. It selects both the report row and the context entity.
        /// </summary>
        public int Index { get; }

        public RenlavanReportTokenizer(ReportResult reportResult, Page page, IEnumerable<object> contextEntities, int index):
            base(reportResult)
        { 
            this.Page = page;
            this.ContextEntities = contextEntities;
            this.Index = index;
        }

        [TokenObject("data")]
		public ReportRowTokenizer GetData()
		{
			if (this.ReportResult == null)
			{
				return null;
			}

			// A player is tried first. If the player has no roster entry or row, the same entity
			// is then checked as a team.
			var entity = this.GetEntity();
			IPlayer player = entity as IPlayer;
			if (player != null)
			{						
				// The roster name keeps lookups within this sport's roster.
				var rosterPlayer = RosterManager.Instance.GetPlayer<IRosterPlayer>(RosterName, player.Id);
				if (rosterPlayer != null)
				{
					var row = this.ColumnMapper.GetRowFromPlayer(this.ReportResult, rosterPlayer);
					if (row != null)
					{
						return this.GetRowTokenizer(this.ReportResult, row);
					}
				}                
			}

			ITeam team = entity as ITeam;

			if (team != null)
			{				
				var rosterTeam = RosterManager.Instance.GetTeam<IRosterTeam>(RosterName, team.Metadata.Id);				
				if (rosterTeam != null)
				{
					var row = this.ColumnMapper.GetRowFromTeam(this.ReportResult, rosterTeam);									
					if (row != null)
					{
						return this.GetRowTokenizer(this.ReportResult, row);
					}
				}             
			}

			return null;
		}

		[TokenObject("row")]
		public ReportRowTokenizer GetRow()
		{
			if (this.ReportResult == null)
			{
				return null;
			}

			// Index 1 maps to the first row. With 2 rows, Index 0 gives -1 and Index 3 gives 2,
			// and both return null.
			var rowIndex = this.Index - 1;
			if (rowIndex < 0 || rowIndex >= this.ReportResult.Rows.Count())
			{
				return null;
			}
			// Rows is enumerated again here, once for Count and once for Skip.
			return this.GetRowTokenizer(this.ReportResult, this.ReportResult.Rows.Skip(rowIndex).First());
		}

        [TokenObject("sources")]
        public RenlavanReportSourcesTokenizer GetSources()
        {
            var sourceFilters = new List<IReportFilterSource>();
            if (this.Page != null)
            {
                foreach (UserElement userElement in this.Page.UserElements)
                {
                    var filter = userElement.State as IReportFilterSource;
                    if (filter != null)
                    {
                        // Skips filters whose service id differs from the report's. When
                        // ReportResult or Report is null, the comparison is made against null.
                        if (filter.ReportServiceId !=  this.ReportResult?.Report?.ServiceId)
                        {
                            continue;
                        }
                        sourceFilters.Add(filter);
                    }
                }
            }

            // Returns null rather than an empty tokenizer when no filter matches.
            if (sourceFilters.Count == 0)
            {
                return null;
            }

            return new RenlavanReportSourcesTokenizer(this.ReportResult, sourceFilters, this);
        }

        private object GetEntity()
		{
			if(this.ContextEntities == null)
			{
				return null;
			}
			
			var count = this.ContextEntities.Count();
			// A single context entity is used for every Index.
			if (count == 1)
			{
				return this.ContextEntities.FirstOrDefault();
			}

			// With several entities, the 1-based Index selects one. For example, with 3 entities,
			// Index 2 picks the second and Index 4 gives null.
			var contextIndex = this.Index - 1;
			if (contextIndex >= 0 && contextIndex < count)
			{
				return this.ContextEntities.ElementAt(contextIndex);
			}

			return null;
		}
    }
}
