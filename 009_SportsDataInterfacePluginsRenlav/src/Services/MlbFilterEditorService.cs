/*
 * Edits and supplies the MLB report filters. EditFilters loads the saved filter presets, shows
 * them through the dialog service and, on acceptance, stores them and saves the project.
 * GetAvailableFilters yields the MLB filter set lazily, in a fixed order.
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
    public class MlbFilterEditorService : IFilterEditorService
    {
        public void EditFilters(ReportExecutionContext context, string name = "")
        {
            // A linked report's property bag takes precedence over the report's own, so filters
            // edited here are stored on the linked report.
            var propertyBag = context.HasLinkedReport ? context.LinkedReport.Properties : context.Report.Properties;
            var presets = propertyBag.Get("Filters", FilterPresets.Empty);

            var dialogService = DependencyManager.Instance.ResolveInstance<IDialogService>();
            // Only a true result writes the presets back under "Filters" and saves the project;
            // otherwise nothing is persisted.
            if (dialogService.EditFilters(this, context, presets, name))
            {
                propertyBag.Set("Filters", presets);

                var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
                projectManager.Save();
            }
        }

        public IEnumerable<Filter> GetAvailableFilters(ReportExecutionContext context)
        {
            // Seasons span 1946 to the current year, read when enumeration reaches this item.
            yield return new SeasonFilter(context, 1946, DateTime.Now.Year, false);
            yield return new MlbPlayerFilter(context, "mlb");
            yield return new MlbBatterFilter(context, "mlb");
            yield return new MlbPitcherFilter(context, "mlb");
            yield return new MlbTeamFilter(context, "mlb");
            yield return new MlbOpponentTeamFilter(context, "mlb");
            yield return new MlbSeasonTypesFilter(context);

            yield return new LocationFilter(context);
            yield return new GameResultFilter(context);
            yield return new SelectedGameDateFilter(context);
            yield return new GameDateFilter(context);
            yield return new GameSequenceFilter(context);
        }
    }
}
