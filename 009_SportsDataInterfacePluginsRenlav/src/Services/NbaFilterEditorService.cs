/*
 * Edits and supplies the NBA report filters. EditFilters follows the same steps as the MLB editor:
 * it reads presets from the linked report if there is one and from the report otherwise, lets the
 * dialog edit them, and stores them and saves the project only on acceptance. GetAvailableFilters
 * yields a larger set than MLB, adding clock, period and qualifier filters.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Dialogs;
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.Services
{
    public class NbaFilterEditorService : IFilterEditorService
    {
        public void EditFilters(ReportExecutionContext context, string name = "")
        {
            // When the bag has no "Filters" entry, FilterPresets.Empty is passed to the dialog
            // instead.
            var propertyBag = context.HasLinkedReport ? context.LinkedReport.Properties : context.Report.Properties;
            var presets = propertyBag.Get("Filters", FilterPresets.Empty);

            var dialogService = DependencyManager.Instance.ResolveInstance<IDialogService>();
            // The dialog service is resolved from the dependency manager, so it must be registered
            // first, as the plugin's Load does.
            if (dialogService.EditFilters(this, context, presets, name))
            {
                propertyBag.Set("Filters", presets);

                var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
                projectManager.Save();
            }
        }

        public IEnumerable<Filter> GetAvailableFilters(ReportExecutionContext context)
        {
            // Same 1946-to-current-year range as MLB, but with true as the last argument; the
            // player and team filters use the generic types with the "nba" roster key.
            yield return new SeasonFilter(context, 1946, DateTime.Now.Year, true);
            yield return new PlayerFilter(context, "nba");
            yield return new TeamFilter(context, "nba");
            yield return new OpponentTeamFilter(context, "nba");
            yield return new NbaSeasonTypesFilter(context);
            yield return new NbaPlayoffRoundNameFilter(context);

            yield return new LocationFilter(context);
            yield return new GameResultFilter(context);
            yield return new SelectedGameDateFilter(context);
            yield return new GameDateFilter(context);
            yield return new GameSequenceFilter(context);

            yield return new GameClockFilter(context);
            yield return new PeriodQuarterFilter(context);
            yield return new PeriodHalfFilter(context);

            yield return new PerGameStatsQualfierFilter(context);
            yield return new FieldGoalPercentageQualfierFilter(context);
            yield return new ThreePointPercentageQualfierFilter(context);
            yield return new FreeThrowPercentageQualfierFilter(context);
            yield return new AssistsTurnoversQualfierFilter(context);
            yield return new StealsTurnoversQualfierFilter(context);
        }
    }
}
