/*
 * Supplies pitching stat values to a stat filter from baseball game data. The constructor
 * subscribes to game-data updates and calls UpdateDataTables once, and each later update calls it
 * again. For each cell, GetStatValue picks the performance for the split, wraps it in a
 * PitchingPerformanceTokenizer and reads the value named by the category.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Baseball.Tokens;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using System;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
	public class BaseballPitchingFilterState : StatFilterState
	{
		#region Private Data

		private IBaseballDataService _dataService = null;

		#endregion

		#region Constructor(s)

		public BaseballPitchingFilterState(IPageService pageService, UserElement userElement)
			: base(pageService, userElement)
		{
			// Without a baseball data service, no subscription is made and UpdateDataTables is not
			// called here.
			if (pageService?.DataService is IBaseballDataService dataService)
			{
				_dataService = dataService;
				_dataService.GameDataUpdated += DataService_GameDataUpdated;

				UpdateDataTables();
			}
		}

		#endregion

		#region Event Handlers

		private void DataService_GameDataUpdated(object sender, EventArgs e)
		{
			UpdateDataTables();
		}

		#endregion

		#region Overridden Methods

		protected override string GetStatValue(object sourceObject, StatFilterSplit split, StatFilterCategory category)
		{
			// A source object that is not an ISplitPerformer gives a null performer and therefore
			// a null performance, which is passed to the tokenizer unchanged.
			var performance = GetPerformance(split, sourceObject as ISplitPerformer);

			var tokenizer = new PitchingPerformanceTokenizer(performance);

			return tokenizer.GetValue(category.Name);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// "game" maps to the game performance. "preseason" maps to SeasonPerformance, but only for
		/// an ISeasonSplitPerformer. The remaining names map to the first split of the matching
		/// SplitType. A null split or performer, or an unknown name, gives null.
		/// </summary>
		private Performance GetPerformance(StatFilterSplit split, ISplitPerformer performer)
		{
			if (split != null && performer != null)
			{
				switch (split.Name)
				{
					case "game":
						return performer.GamePerformance;
					case "preseason":
						if (performer is ISeasonSplitPerformer splitPerformer)
						{
							return splitPerformer.SeasonPerformance;
						}
						break;
					case "season":
						// FirstOrDefault gives null when the performer has no split of that type,
						// for example no postseason record.
						return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.ThisSeason);
					case "postseason":
						return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.Postseason);
					case "lastseason":
						return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.LastSeason);
					case "series":
						return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.Series);
					case "vsopp":
						return performer.SplitPerformances.FirstOrDefault(x => x.SplitType ==
							SplitType.VersusOpponent);
				}
			}

			return null;
		}

		#endregion
	}
}
