/*
 * Supplies baseball hitting stat values for a stat filter. It subscribes to the page's baseball
 * data service so that UpdateDataTables runs again whenever game data changes. It answers each
 * stat lookup by picking the performer's Performance for the requested split and reading the
 * category through a hitting tokenizer. When the page service is null or its data service does not
 * implement IBaseballDataService, nothing is subscribed and the tables are not refreshed here.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Baseball.Tokens;
using System;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
    public class BaseballHittingFilterState : Common.UserElements.StatFilterState
    {
        #region Fields

        private IBaseballDataService _dataService = null;

        #endregion

        #region Constructors

        public BaseballHittingFilterState(IPageService pageService, UserElement userElement) : base(pageService, userElement)
        {
            // The null-conditional access and the type pattern together skip this block for a null
            // page service or a non-baseball data service, which leaves _dataService null.
            if ((pageService?.DataService as IBaseballDataService) is IBaseballDataService dataService)
            {
                _dataService = dataService;
                _dataService.GameDataUpdated += DataService_GameDataUpdated;
                // Fills the tables once right away, because the handler only reacts to updates
                // raised after subscription.
                UpdateDataTables();
            }
        }
        private void DataService_GameDataUpdated(object sender, EventArgs e) => UpdateDataTables();

        #endregion
        #region Methods
        protected override string GetStatValue(object sourceObject, StatFilterSplit split, StatFilterCategory category)
        {
            // A sourceObject that is not an ISplitPerformer becomes null here, GetPerformance then
            // returns null, and the tokenizer is built with a null performance.
            Performance performance = GetPerformance(split, sourceObject as ISplitPerformer);
            TVGraphics.Tokens.Tokenizer tokenizer = new HittingPerformanceTokenizer(performance);
            return tokenizer.GetValue(category.Name);
        }

        /// <summary>
        /// Maps split.Name to a Performance. "game" uses GamePerformance, "preseason" uses
        /// SeasonPerformance, and every other known name takes the first SplitPerformances entry of
        /// the matching SplitType. The result is null for a null split or performer, an unknown
        /// name, or no matching entry.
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
                        if (performer is ISeasonSplitPerformer)
                            return (performer as ISeasonSplitPerformer).SeasonPerformance;
                        // A performer that is not an ISeasonSplitPerformer falls through to the
                        // null return.
                        break;
                    case "season":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.ThisSeason);
                    case "postseason":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.Postseason);
                    case "lastseason":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.LastSeason);
                    case "series":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.Series);
                    case "vsopp":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.VersusOpponent);
                    case "vsleft":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.VersusLeftHandPitchers);
                    case "vsright":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.VersusRightHandPitchers);
                    case "risp":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.WithRisp);
                    case "risp2":
                        return performer.SplitPerformances.FirstOrDefault(x => x.SplitType == SplitType.WithRispTwoOuts);
                }
            }
            return null;
        }

        #endregion
    }
}
