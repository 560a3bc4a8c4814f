/*
 * Supplies basketball stat values to the shared stat filter. When a basketball data service is
 * present, the constructor subscribes to game-data updates and refreshes the base data tables once
 * immediately and on every update. For each source object, split and category, GetStatValue maps
 * the split name to a Performance and reads the category from a formatter.
 */
using System;
using System.Linq;

using TVGraphics.Tokens;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Basketball.Tokens;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using SportsDataInterface.Domain.Sports.Common.UserElements;

namespace SportsDataInterface.Domain.Sports.Basketball.UserElements
{
	public class BasketballStatFilterState: StatFilterState
	{
		#region Members

		private IBasketballDataService _dataService = null;

		#endregion


		#region Constructor

		public BasketballStatFilterState(IPageService pageService, UserElement userElement): base(pageService, userElement)
		{
			if (pageService?.DataService is IBasketballDataService dataService)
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

		/// <summary>
		/// Historical performances get their own formatter; any other result, including null, goes
		/// to PerformanceFormatter.
		/// </summary>
		protected override string GetStatValue(object sourceObject, StatFilterSplit split, StatFilterCategory category)
		{
			var performance = GetPerformance(split, sourceObject as IPerformer);
			var formatter = (performance is HistoricalPerformance hp) ? (BasePerformanceFormatter)new HistoricalPerformanceFormatter(hp) : new PerformanceFormatter(performance);
			
			return formatter.Lookup(category.Name);
		}

		/// <summary>
		/// Returns null for a null split or performer, an unknown split name, or a season,
		/// postseason or career split whose performer lacks the matching interface. Halves cover
		/// periods 1–2 and 3–4 and regulation covers 1–4. Overtime spans period 5 up to
		/// int.MaxValue, so it takes in any number of overtimes.
		/// </summary>
		private Performance GetPerformance(StatFilterSplit split, IPerformer performer)
		{
			if (split != null && performer != null)
			{
				// performer.GameData is read for every split name, not only currentperiod.
				var currentPeriod = performer.GameData.PeriodNumber;

				switch (split.Name)
				{
					// String switches compare ordinally and case-sensitively, so split names must
					// match these lowercase values exactly.
					case "game":
						return performer.GamePerformance;

					case "half1":
						return performer.GetPerformance(1, 2);

					case "half2":
						return performer.GetPerformance(3, 4);

					case "regulation":
						return performer.GetPerformance(1, 4);

					case "currentperiod":
						return performer.GetPerformance(currentPeriod, currentPeriod);

					case "period1":
						return performer.GetPerformance(1, 1);

					case "period2":
						return performer.GetPerformance(2, 2);

					case "period3":
						return performer.GetPerformance(3, 3);

					case "period4":
						return performer.GetPerformance(4, 4);

					case "overtime":
						return performer.GetPerformance(5, int.MaxValue);

					case "season":
						if (performer is ISeasonPerformer sp)
						{
							return sp.SeasonPerformance;
						}
						break;

					case "postseason":
						if (performer is ISeasonPerformer sp2)
						{
							return sp2.PostseasonPerformance;
						}
						break;

					case "career":
						if (performer is ICareerPerformer cp)
						{
							return cp.CareerPerformance;
						}
						break;
				}
			}

			return null;
		}

		#endregion
	}
}
