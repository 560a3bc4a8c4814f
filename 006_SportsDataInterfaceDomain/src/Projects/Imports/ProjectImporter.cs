/*
 * Converts a project saved as XML in an older layout into the newer project container and writes
 * it back out as XML. Convert deserializes the old project and turns its reports, scripts and
 * pages into new objects. It places them in one folder named "Default" for each kind, then
 * serializes the result. ConvertPage maps each page's identifier to a context and a properties
 * object, converts its fields and linked reports, and rewrites old report tags in field values
 * through TransformReportTag; scripts get the same tag rewrite on argument defaults. The class
 * keeps no fields, and each new page, folder and linked report gets a fresh GUID string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

using OldProject = SportsDataInterface.Domain.Projects.Imports.Old.ProjectData;
using NewProject = SportsDataInterface.Domain.Projects.Imports.New.ProjectContainer;

using OldReport = SportsDataInterface.Domain.Projects.Imports.Old.Report;
using NewReport = SportsDataInterface.Domain.Projects.Imports.New.Report;
using NewReportFolder = SportsDataInterface.Domain.Projects.Imports.New.ReportFolder;

using OldPage = SportsDataInterface.Domain.Projects.Imports.Old.Page;
using NewPage = SportsDataInterface.Domain.Projects.Imports.New.Page;
using NewPageFolder = SportsDataInterface.Domain.Projects.Imports.New.PageFolder;

using OldField = SportsDataInterface.Domain.Projects.Imports.Old.Field;
using NewField = SportsDataInterface.Domain.Projects.Field;

using OldLinkedReport = SportsDataInterface.Domain.Projects.Imports.Old.LinkedReport;
using NewLinkedReport = SportsDataInterface.Domain.Projects.Imports.New.LinkedReport;

using OldReportFilters = SportsDataInterface.Domain.Projects.Imports.Old.ReportFilters;
using OldReportPlayerFilter = SportsDataInterface.Domain.Projects.Imports.Old.ReportPlayerFilter;
using OldReportTeamFilter = SportsDataInterface.Domain.Projects.Imports.Old.ReportTeamFilter;

using NewFilterPresets = SportsDataInterface.Domain.Projects.Imports.New.FilterPresets;
using NewFilterPreset = SportsDataInterface.Domain.Projects.Imports.New.FilterPreset;
using NewFilterPresetValue = SportsDataInterface.Domain.Projects.Imports.New.FilterPresetValue;
using NewReportColumnSorting = SportsDataInterface.Domain.ReportServices.ReportColumnSorting;
using NewReportColumnSort = SportsDataInterface.Domain.ReportServices.ReportColumnSort;

using OldScript = SportsDataInterface.Domain.Projects.Imports.Old.Script;
using NewScript = SportsDataInterface.Domain.Projects.Imports.New.Script;
using NewScriptFolder = SportsDataInterface.Domain.Projects.Imports.New.ScriptFolder;

//Old Context
using OldPageIdentifier = SportsDataInterface.Domain.Projects.Imports.Old.PageIdentifier;

//New Context
using NewPageContext = SportsDataInterface.Domain.Projects.Imports.New.PageContext;
using NewPageProperties = SportsDataInterface.Domain.Projects.Imports.New.PageProperties;
using NewTeamPageProperties = SportsDataInterface.Domain.Projects.Imports.New.TeamPageProperties;
using NewPlayerPageProperties = SportsDataInterface.Domain.Projects.Imports.New.PlayerPageProperties;
using NewLineupsPageProperties = SportsDataInterface.Domain.Projects.Imports.New.LineupsPageProperties;
using NewDueupsPageProperties = SportsDataInterface.Domain.Projects.Imports.New.DueupsPageProperties;
using NewPitchersPageProperties = SportsDataInterface.Domain.Projects.Imports.New.PitchersPageProperties;
using NewPlayerComparisonPageProperties = SportsDataInterface.Domain.Projects.Imports.New.PlayerComparisonPageProperties;
using NewPlayerComparisonType = SportsDataInterface.Domain.Projects.Imports.New.PlayerComparisonType;
using NewBatterVsPitcherPageProperties = SportsDataInterface.Domain.Projects.Imports.New.BatterVsPitcherPageProperties;
using NewMlbDivisionStandingsPageProperties = SportsDataInterface.Domain.Projects.Imports.New.MlbDivisionStandingsPageProperties;
using NewMlbConferenceStandingsPageProperties = SportsDataInterface.Domain.Projects.Imports.New.MlbConferenceStandingsPageProperties;
using NewMlbConferenceScoreboardPageProperties = SportsDataInterface.Domain.Projects.Imports.New.MlbConferenceScoreboardPageProperties;
using NewMlbLeagueScoreboardPageProperties = SportsDataInterface.Domain.Projects.Imports.New.MlbLeagueScoreboardPageProperties;

using NewFieldType = SportsDataInterface.Domain.Projects.Enums.FieldType;
using NewCustomFieldArgument = SportsDataInterface.Domain.Projects.CustomFieldArgument;
using NewCustomFieldKey = SportsDataInterface.Domain.Projects.CustomFieldKey;

using NewScriptType = SportsDataInterface.Domain.Projects.Imports.New.ScriptType;
using NewScriptArgument = SportsDataInterface.Domain.Projects.Imports.New.ScriptArgument;
using NewScriptKey = SportsDataInterface.Domain.Projects.Imports.New.ScriptKey;
using NewScriptArgumentType = SportsDataInterface.Domain.Projects.Imports.New.ScriptArgumentType;

namespace SportsDataInterface.Domain.Projects.Imports
{
    public static class ProjectImporter
    {

        /// <summary>
        /// Reads inputFileName and writes outputFileName. A read failure makes Deserialize print
        /// the error and return a newly constructed project, and a write failure is only printed,
        /// so file and XML errors show up on the console rather than being thrown from here. The
        /// empty type array passed to Deserialize means the serializer knows only the types
        /// reachable from the old project class.
        /// </summary>
        public static void Convert(string inputFileName, string outputFileName)
        {
            //Load Data
            var oldProject = Deserialize<OldProject>(inputFileName, new Type[0]);
            var newProject = new NewProject();

            //Linked Report Filter Data
            List<OldReportPlayerFilter> playerFilters = new List<OldReportPlayerFilter>();
            List<OldReportTeamFilter> teamFilters = new List<OldReportTeamFilter>();

            foreach (var oldPage in oldProject.Pages)
            {
                foreach (var oldLinkedReport in oldPage.LinkedReports)
                {
                    var allFilters = oldLinkedReport.Filters;

                    // Union already drops duplicates inside one linked report; the Contains checks
                    // below, which use each filter's equality, drop those repeated across linked
                    // reports and pages.
                    var playerNewFilters = allFilters.PlayerFilters.Union(allFilters.BattingFilters).Union(allFilters.PitchingFilters);
                    var teamNewFilters = allFilters.TeamFilters.Union(allFilters.OpponentFilters);

                    foreach (var newPlayerfilter in playerNewFilters)
                    {
                        if (playerFilters.Contains(newPlayerfilter))
                            continue;
                        playerFilters.Add(newPlayerfilter);
                    }

                    foreach (var newTeamfilter in teamNewFilters)
                    {
                        if (teamFilters.Contains(newTeamfilter))
                            continue;
                        teamFilters.Add(newTeamfilter);
                    }
                }
            }

            //Convert reports
            var newReportFolder = new NewReportFolder() { Id = NewGuid(), Name = "Default" };
            // Reports keep their old Id, so the ReportId values that pages copy onto linked
            // reports still name the same identifier in the output.
            foreach (var oldReport in oldProject.Reports)
            {
                newReportFolder.Reports.Add(ConvertReport(oldProject, oldReport));
            }
            newProject.ReportFolders.Add(newReportFolder);

            //Convert scripts
            var newScriptFolder = new NewScriptFolder() { Id = NewGuid(), Name = "Default" };
            // Scripts are converted in the order they appear, each rewriting report tags in its
            // argument defaults.
            foreach (var oldScript in oldProject.Scripts)
            {
                newScriptFolder.Scripts.Add(ConvertScript(oldProject, oldScript));
            }
            newProject.ScriptFolders.Add(newScriptFolder);

            //Convert pages
            var newPageFolder = new NewPageFolder() { Id = NewGuid(), Name = "Default" };
            foreach (var oldPage in oldProject.Pages)
            {
                var newPage = ConvertPage(oldProject, oldPage);
                // A page whose identifier is Report gets one more linked report pointing at its
                // own ReportId, besides those ConvertPage copied, and this one carries none of the
                // filter presets that ConvertLinkedReport adds.
                if (oldPage.Identifier == OldPageIdentifier.Report)
                {
                    switch (oldPage.ReportRowIndex)
                    {
                        case Old.PageReportRowIndex.PageNumber: break;
                        case Old.PageReportRowIndex.FieldIndex: break;
                    }
                    newPage.LinkedReports.Add(new NewLinkedReport() { Id = NewGuid(), ReportId = oldPage.ReportId });
                }
                newPageFolder.Pages.Add(newPage);
            }
            newProject.PageFolders.Add(newPageFolder);

            // XmlSerializer can only write derived types it has been told about, and pages hold
            // subclasses such as team or lineup properties, so each concrete properties type is
            // collected here. Pages whose properties are null (unsupported identifiers) are
            // skipped, and Distinct leaves one entry per type.
            var differentPropertyTypes = newProject
                .PageFolders
                .SelectMany(x => x.Pages)
                .Where(x => x.Properties != null)
                .Select(x => x.Properties.GetType())
                .Distinct();

            //Save output
            Serialize(outputFileName, newProject, differentPropertyTypes.ToArray());
        }

        #region Page

        /// <summary>
        /// Builds a page with a fresh GUID; Context and Properties are null when the identifier has
        /// no mapping, and the helpers print a message in that case. Fields and linked reports keep
        /// their old order.
        /// </summary>
        private static NewPage ConvertPage(OldProject oldProject, OldPage oldPage)
        {
            var newPage = new NewPage()
            {
                Id = NewGuid(),
                Name = oldPage.Name,
                Context = GetPageContext(oldPage),
                Properties = GetPageProperties(oldPage)
            };

            foreach (var oldField in oldPage.Fields)
            {
                var newField = ConvertField(oldProject, oldPage, oldField);
                newPage.Fields.Add(newField);
                // Runs on the same instance already added to the page, so the page holds the
                // rewritten value.
                ProcessLinkedReportField(newField);
            }

            foreach (var oldLinkedReport in oldPage.LinkedReports)
            {
                newPage.LinkedReports.Add(ConvertLinkedReport(oldProject, oldPage, oldLinkedReport));
            }

            return newPage;
        }

        /// <summary>
        /// Copies tab, value, index and custom field id, then maps the type: data tags and compound
        /// fields both become Tag, and whether a tag is compound is worked out later from a "{" in
        /// its value. Any other old type leaves the new Type at its default. Custom field arguments
        /// and keys are copied one for one, keeping their ids.
        /// </summary>
        private static NewField ConvertField(OldProject oldProject, OldPage oldPage, OldField oldField)
        {
            var newField = new NewField()
            {
                Id = NewGuid(),
                Tab = oldField.Tab,
                Value = oldField.Value,
                Index = oldField.Index,
                CustomFieldId = oldField.CustomFieldId
            };

            switch (oldField.Type)
            {
                case Old.FieldType.DataTag:
                case Old.FieldType.Compound:
                    newField.Type = NewFieldType.Tag;
                    break;
                case Old.FieldType.Text:
                    newField.Type = NewFieldType.Text;
                    break;
                case Old.FieldType.CustomField:
                    newField.Type = NewFieldType.CustomField;
                    break;
            }

            foreach (var oldCustomFieldArgument in oldField.CustomFieldArguments)
            {
                var newCustomFieldArgument = new NewCustomFieldArgument()
                {
                    Id = oldCustomFieldArgument.Id,
                    IsTag = oldCustomFieldArgument.IsDataTag,
                    Value = oldCustomFieldArgument.Value
                };
                newField.CustomFieldArguments.Add(newCustomFieldArgument);
            }

            foreach (var oldCustomFieldKey in oldField.CustomFieldKeys)
            {
                var newCustomFieldKey = new NewCustomFieldKey()
                {
                    Id = oldCustomFieldKey.Id,
                    Value = oldCustomFieldKey.Value
                };
                newField.CustomFieldKeys.Add(newCustomFieldKey);
            }

            return newField;
        }

        /// <summary>
        /// Turns each filter of the old linked report into its own preset with a single variable
        /// value, so two player filters and one team filter give three presets: Player, Player,
        /// Team. Player-style filters use keys playerIds, batterIds and pitcherIds, and team-style
        /// ones use teamIds and opponentIds. All five loops take the label from index 0 and the
        /// value from index 1 of the array that MapPlayerFilter returns.
        /// </summary>
        private static NewLinkedReport ConvertLinkedReport(OldProject oldProject, OldPage oldPage, OldLinkedReport oldLinkedReport)
        {
            var newLinkedReport = new NewLinkedReport()
            {
                Id = NewGuid(),
                ReportId = oldLinkedReport.ReportId
            };

            oldLinkedReport.Filters.PrintFilters();

            // Every loop below appends to the list obtained for the "Filters" key, and the filled
            // list is written back under the same key at the end.
            var newLinkedReportFilters = newLinkedReport.Properties.Get<NewFilterPresets>("Filters", new NewFilterPresets());
            foreach (var oldReportPlayerFilter in oldLinkedReport.Filters.PlayerFilters)
            {
                var newFilter = new NewFilterPreset() { Name = "Player", Key = "playerIds" };
                var filterValues = OldReportFilters.MapPlayerFilter(oldReportPlayerFilter);
                var newFilterValue = new NewFilterPresetValue() { Label = filterValues[0], Value = filterValues[1], IsVariable = true };
                newFilter.Values.Add(newFilterValue);
                newLinkedReportFilters.Add(newFilter);
            }
            foreach (var oldReportPlayerFilter in oldLinkedReport.Filters.BattingFilters)
            {
                var newFilter = new NewFilterPreset() { Name = "Batter", Key = "batterIds" };
                var filterValues = OldReportFilters.MapPlayerFilter(oldReportPlayerFilter);
                var newFilterValue = new NewFilterPresetValue() { Label = filterValues[0], Value = filterValues[1], IsVariable = true };
                newFilter.Values.Add(newFilterValue);
                newLinkedReportFilters.Add(newFilter);
            }
            foreach (var oldReportPlayerFilter in oldLinkedReport.Filters.PitchingFilters)
            {
                var newFilter = new NewFilterPreset() { Name = "Pitcher", Key = "pitcherIds" };
                var filterValues = OldReportFilters.MapPlayerFilter(oldReportPlayerFilter);
                var newFilterValue = new NewFilterPresetValue() { Label = filterValues[0], Value = filterValues[1], IsVariable = true };
                newFilter.Values.Add(newFilterValue);
                newLinkedReportFilters.Add(newFilter);
            }

            foreach (var oldReportTeamFilter in oldLinkedReport.Filters.TeamFilters)
            {
                var newFilter = new NewFilterPreset() { Name = "Team", Key = "teamIds" };
                var filterValues = OldReportFilters.MapPlayerFilter(oldReportTeamFilter);
                var newFilterValue = new NewFilterPresetValue() { Label = filterValues[0], Value = filterValues[1], IsVariable = true };
                newFilter.Values.Add(newFilterValue);
                newLinkedReportFilters.Add(newFilter);
            }
            foreach (var oldReportTeamFilter in oldLinkedReport.Filters.OpponentFilters)
            {
                var newFilter = new NewFilterPreset() { Name = "Opponent Team", Key = "opponentIds" };
                var filterValues = OldReportFilters.MapPlayerFilter(oldReportTeamFilter);
                var newFilterValue = new NewFilterPresetValue() { Label = filterValues[0], Value = filterValues[1], IsVariable = true };
                newFilter.Values.Add(newFilterValue);
                newLinkedReportFilters.Add(newFilter);
            }
            newLinkedReport.Properties.Set("Filters", newLinkedReportFilters);

            return newLinkedReport;
        }

        #endregion

        #region Report
        /// <summary>
        /// Keeps the old Id, name and auto-refresh flag, and stores the external id under
        /// "ReportId" and the row limit under "Limit" in the report's property bag. Filters and
        /// column sorting are built as new lists and always stored under "Filters" and
        /// "ColumnSorting", even when empty.
        /// </summary>
        private static NewReport ConvertReport(OldProject oldProject, OldReport oldReport)
        {
            var newReport = new NewReport()
            {
                Id = oldReport.Id,
                Name = oldReport.Name,
                AutoRefreshOnPageRead = oldReport.AutoRefresh,
            };

            newReport.Properties.Set<string>("ReportId", oldReport.ExternalId);
            newReport.Properties.Set<int>("Limit", oldReport.Limit);

            //Season Preset

            var filterPresets = new NewFilterPresets();
            // This season and last season each add one Season preset with a single variable value,
            // "Season.Current" or "Season.Previous"; a user-specified season adds no preset here.
            switch (oldReport.SeasonType)
            {
                case Old.ReportSeasonType.ThisSeason:
                    var season = new NewFilterPreset() { Name = "Season", Key = "seasons" };
                    season.Values.Add(new NewFilterPresetValue() { Label = "This Season", Value = "Season.Current", IsVariable = true });
                    filterPresets.Add(season);
                    break;
                case Old.ReportSeasonType.LastSeason:
                    var lastSeason = new NewFilterPreset() { Name = "Season", Key = "seasons" };
                    lastSeason.Values.Add(new NewFilterPresetValue() { Label = "Last Season", Value = "Season.Previous", IsVariable = true });
                    filterPresets.Add(lastSeason);
                    break;
                case Old.ReportSeasonType.UserSpecified:
                    break;
            }

            switch (oldReport.GameDate)
            {
                case Old.ReportGameDate.SelectedGameDate:
                    break;
                case Old.ReportGameDate.LastXDays:
                    break;
            }

            // Only LastXGames adds a preset, typed GameSequence with a count of 1; FirstXGames
            // adds none.
            switch (oldReport.GameSequence)
            {
                case Old.ReportGameSequence.FirstXGames:
                    break;
                case Old.ReportGameSequence.LastXGames:
                    var gameSequence = new NewFilterPreset()
                    {
                        Name = "Game Sequence",
                        Key = "gameSequence",
                        Type = Imports.New.FilterType.GameSequence,
                        GameSequenceCount = 1
                    };
                    filterPresets.Add(gameSequence);
                    break;
            }

            newReport.Properties.Set("Filters", filterPresets);

            var columnSorting = new NewReportColumnSorting();
            // Sort columns keep their order; direction is 2 for descending and 1 otherwise, so a
            // column with IsDescending false is written with SortDirection 1.
            foreach (var sortColumn in oldReport.SortColumns)
            {
                columnSorting.Add(new NewReportColumnSort()
                {
                    Id = sortColumn.Id,
                    Name = sortColumn.Name,
                    SortDirection = sortColumn.IsDescending ? 2 : 1
                });
            }
            newReport.Properties.Set("ColumnSorting", columnSorting);

            return newReport;
        }
        #endregion

        #region Script

        /// <summary>
        /// Keeps the old id and code. A helper script is named by its internal name and a custom
        /// field script by its display name, while any other type leaves Name and Type unset.
        /// Argument types map one to one, keys are copied as they are, and report tags in argument
        /// defaults are rewritten afterwards.
        /// </summary>
        private static NewScript ConvertScript(OldProject oldProject, OldScript oldScript)
        {
            var newScript = new NewScript()
            {
                Id = oldScript.Id,
                Code = oldScript.Code
            };

            switch (oldScript.Type)
            {
                case Old.ScriptType.Helper:
                    newScript.Name = oldScript.InternalName;
                    newScript.Type = NewScriptType.Helper;
                    break;
                case Old.ScriptType.CustomField:
                    newScript.Name = oldScript.DisplayName;
                    newScript.Type = NewScriptType.CustomField;
                    break;
            }

            foreach (var oldScriptArgument in oldScript.Arguments)
            {
                var newScriptArgument = new NewScriptArgument()
                {
                    Id = oldScriptArgument.Id,
                    Name = oldScriptArgument.Name,
                    IsTag = oldScriptArgument.IsDataTag,
                    DefaultValue = oldScriptArgument.DefaultValue
                };

                switch (oldScriptArgument.Type)
                {
                    case Old.ScriptArgumentType.Number:
                        newScriptArgument.Type = NewScriptArgumentType.Number;
                        break;
                    case Old.ScriptArgumentType.NumberNaN:
                        newScriptArgument.Type = NewScriptArgumentType.NumberNaN;
                        break;
                    case Old.ScriptArgumentType.String:
                        newScriptArgument.Type = NewScriptArgumentType.String;
                        break;
                    case Old.ScriptArgumentType.Boolean:
                        newScriptArgument.Type = NewScriptArgumentType.Boolean;
                        break;
                }

                newScript.ScriptArguments.Add(newScriptArgument);
            }

            foreach (var oldScriptKey in oldScript.Keys)
            {
                var newScriptKey = new NewScriptKey()
                {
                    Id = oldScriptKey.Id,
                    Name = oldScriptKey.Name,
                    DefaultValue = oldScriptKey.DefaultValue
                };
                newScript.ScriptKeys.Add(newScriptKey);
            }

            // Runs last because it reads the arguments just added to ScriptArguments.
            ProcessLinkedReportScript(newScript);

            return newScript;
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Maps the old identifier to a named context, and several identifiers share one: all four
        /// lineup identifiers give "SelectedGameLineups", and Report shares "SelectedGame" with
        /// CurrentGame. Only the None case fills ServiceId and ServiceName, with a fixed id string
        /// and "Default". An identifier not listed prints a message and yields null, which leaves
        /// the page without a context.
        /// </summary>
        private static NewPageContext GetPageContext(OldPage oldPage)
        {
            switch (oldPage.Identifier)
            {
                case OldPageIdentifier.None:
                    return new NewPageContext() { Name = "None", ServiceId = "24bb3c47-cea2-4090-a299-b19e5e10563b", ServiceName = "Default" };
                case OldPageIdentifier.CurrentGame:
                case OldPageIdentifier.Report:
                    return new NewPageContext() { Name = "SelectedGame" };
                case OldPageIdentifier.CurrentBatter:
                    return new NewPageContext() { Name = "SelectedGameCurrentBatter" };
                case OldPageIdentifier.CurrentPitcherNonTeam:
                    return new NewPageContext() { Name = "SelectedGameCurrentPitcher" };
                case OldPageIdentifier.Team:
                    return new NewPageContext() { Name = "SelectedGameTeam" };
                case OldPageIdentifier.UniformNumber:
                    return new NewPageContext() { Name = "SelectedGamePlayer" };
                case OldPageIdentifier.LineupSlot:
                case OldPageIdentifier.LineupSlotEx:
                case OldPageIdentifier.BattingLineups:
                case OldPageIdentifier.BattingLineupsEx:
                    return new NewPageContext() { Name = "SelectedGameLineups" };
                case OldPageIdentifier.DueUpSlot:
                    return new NewPageContext() { Name = "SelectedGameDueups" };
                case OldPageIdentifier.CurrentPitcher:
                case OldPageIdentifier.StartingPitcher:
                case OldPageIdentifier.Pitchers:
                    return new NewPageContext() { Name = "SelectedGamePitchers" };
                case OldPageIdentifier.BatterVsPitcher:
                    return new NewPageContext() { Name = "SelectedGameBatterVsPitcher" };
                case OldPageIdentifier.PlayerComparison:
                    return new NewPageContext() { Name = "SelectedGamePlayerComparison" };
                case OldPageIdentifier.LeagueGameNumber:
                case OldPageIdentifier.LeagueGames:
                    return new NewPageContext() { Name = "LeagueScoreboard" };
                case OldPageIdentifier.ConferenceGameNumber:
                case OldPageIdentifier.ConferenceGames:
                    return new NewPageContext() { Name = "ConferenceScoreboard" };
                case OldPageIdentifier.ConferenceStandings:
                    return new NewPageContext() { Name = "ConferenceStandings" };
                case OldPageIdentifier.DivisionStandings:
                    return new NewPageContext() { Name = "DivisionStandings" };
                default:
                    Console.WriteLine($"{oldPage.Identifier} context not supported...");
                    break;
            }
            return null;
        }

        /// <summary>
        /// Chooses the properties class by identifier and passes it the page numbers. The plain,
        /// report, batter-vs-pitcher and league scoreboard cases take only PageNumber1, and the
        /// rest take both. Ex identifiers set IncludeLineupChanges, and Slot and GameNumber ones
        /// set the one-per-page flags, so LineupSlotEx gives lineups properties with both
        /// AssignOneEntryPerPage and IncludeLineupChanges true. Unlisted identifiers print a
        /// message and return null, and Convert then leaves those pages out of the serializer's
        /// type list.
        /// </summary>
        private static NewPageProperties GetPageProperties(OldPage oldPage)
        {
            switch (oldPage.Identifier)
            {
                case OldPageIdentifier.None:
                case OldPageIdentifier.CurrentGame:
                case OldPageIdentifier.CurrentBatter:
                case OldPageIdentifier.CurrentPitcherNonTeam:
                    return new NewPageProperties(oldPage.PageNumber1);
                case OldPageIdentifier.Team:
                    return new NewTeamPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                case OldPageIdentifier.UniformNumber:
                    return new NewPlayerPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                case OldPageIdentifier.BattingLineups:
                    return new NewLineupsPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                case OldPageIdentifier.BattingLineupsEx:
                    return new NewLineupsPageProperties(oldPage.PageNumber1, oldPage.PageNumber2) { IncludeLineupChanges = true };
                case OldPageIdentifier.LineupSlot:
                    return new NewLineupsPageProperties(oldPage.PageNumber1, oldPage.PageNumber2) { AssignOneEntryPerPage = true };
                case OldPageIdentifier.LineupSlotEx:
                    return new NewLineupsPageProperties(oldPage.PageNumber1, oldPage.PageNumber2) { AssignOneEntryPerPage = true, IncludeLineupChanges = true };
                case OldPageIdentifier.DueUpSlot:
                    return new NewDueupsPageProperties(oldPage.PageNumber1, oldPage.PageNumber2) { AssignOneEntryPerPage = true };
                case OldPageIdentifier.CurrentPitcher:
                case OldPageIdentifier.StartingPitcher:
                case OldPageIdentifier.Pitchers:
                    return new NewPitchersPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                case OldPageIdentifier.PlayerComparison:
                    var playerComparison = new NewPlayerComparisonPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                    // Only the two listed comparison types are copied; any other value leaves
                    // whatever ComparisonType the constructor set.
                    switch (oldPage.PlayerComparisonType)
                    {
                        case Old.PlayerComparisonType.PlayerVsPlayer:
                            playerComparison.ComparisonType = NewPlayerComparisonType.PlayerVsPlayer;
                            break;
                        case Old.PlayerComparisonType.LineupSlotVsPlayer:
                            playerComparison.ComparisonType = NewPlayerComparisonType.LineupSlotVsPlayer;
                            break;
                    }
                    return playerComparison;
                case OldPageIdentifier.BatterVsPitcher:
                    return new NewBatterVsPitcherPageProperties(oldPage.PageNumber1);
                case OldPageIdentifier.DivisionStandings:
                    return new NewMlbDivisionStandingsPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                case OldPageIdentifier.ConferenceStandings:
                    return new NewMlbConferenceStandingsPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                case OldPageIdentifier.ConferenceGames:
                    return new NewMlbConferenceScoreboardPageProperties(oldPage.PageNumber1, oldPage.PageNumber2);
                case OldPageIdentifier.ConferenceGameNumber:
                    return new NewMlbConferenceScoreboardPageProperties(oldPage.PageNumber1, oldPage.PageNumber2) { AssignOneGamePerPage = true };
                case OldPageIdentifier.LeagueGames:
                    return new NewMlbLeagueScoreboardPageProperties(oldPage.PageNumber1);
                case OldPageIdentifier.LeagueGameNumber:
                    return new NewMlbLeagueScoreboardPageProperties(oldPage.PageNumber1) { AssignOneGamePerPage = true };
                case OldPageIdentifier.Report:
                    return new NewPageProperties(oldPage.PageNumber1);
                default:
                    Console.WriteLine($"{oldPage.Identifier} properties not supported...");
                    break;
            }
            return null;
        }

        /// <summary>
        /// Rewrites old report tags in place. A Tag field is touched only if its value contains
        /// "report" anywhere, and is treated as compound when it also contains "{". For a custom
        /// field, only arguments marked as tags whose value begins with "report" are rewritten,
        /// each as a single tag. Text fields are left unchanged.
        /// </summary>
        private static void ProcessLinkedReportField(NewField field)
        {
            switch (field.Type)
            {
                case NewFieldType.Tag:
                    if (!field.Value.Contains("report")) return;
                    field.Value = TransformReportTag(field.Value, field.Value.Contains("{"));
                    break;
                case NewFieldType.CustomField:
                    foreach (var argument in field.CustomFieldArguments)
                    {
                        if (!argument.IsTag || !argument.Value.StartsWith("report")) continue;
                        argument.Value = TransformReportTag(argument.Value, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the same rule as for custom field arguments: only tag arguments whose default
        /// begins with "report" are rewritten, each as a single, non-compound tag.
        /// </summary>
        private static void ProcessLinkedReportScript(NewScript script)
        {
            foreach (var scriptArgument in script.ScriptArguments)
            {
                if (!scriptArgument.IsTag || !scriptArgument.DefaultValue.StartsWith("report")) continue;
                scriptArgument.DefaultValue = TransformReportTag(scriptArgument.DefaultValue, false);
            }
        }

        /// <summary>
        /// Prefixes "$" to tag paths beginning with "player." or "team.", so "player.name" becomes
        /// "$player.name" while "avg" stays "avg".
        /// </summary>
        private static string TransformReportPlayerTag(string value)
        {
            if (value.StartsWith("player."))
            {
                return "$" + value;
            }
            else if (value.StartsWith("team."))
            {
                return "$" + value;
            }
            return value;
        }

        /// <summary>
        /// Wraps in braces only when asked, so a tag cut out of a compound value gets back the
        /// braces the compound pattern removed.
        /// </summary>
        private static string Enclose(string value, bool enclosed)
        {
            if (enclosed)
            {
                value = "{" + value + "}";
            }
            return value;
        }

        /// <summary>
        /// Rewrites a report tag into the form report, link id, colon, type, dot, tag. With
        /// isCompound, each braced part starting with "report" is replaced on its own, the lazy .*?
        /// stopping at the first closing brace, so "Hi {report.team.name}!" becomes "Hi
        /// {report1:row.$team.name}!". Otherwise the whole value must match one of two patterns,
        /// and a value matching neither is returned as it was, enclosed if requested.
        /// </summary>
        private static string TransformReportTag(string value, bool isCompound, bool enclosed = false)
        {
            var compundPattern = @"\{(?'tag'report.*?)\}";
            if (isCompound && Regex.IsMatch(value, compundPattern))
            {
                return Regex.Replace(value, compundPattern, (match) => TransformReportTag(match.Groups["tag"].Value, false, true));
            }

            // The first form is "report", an optional link id without dots or brackets, a dot and
            // the rest. With no link id, as in "report.player.name", the link becomes "1" and the
            // type "row", giving "report1:row.$player.name"; "report2.avg" gives
            // "report2:data.avg".
            var report = Regex.Match(value, @"^report([^\.\[\]]+)?\.(.+)$");
            if (report.Success)
            {
                var type = "data";
                // An unmatched optional group has an empty Value, which is what marks the
                // no-link-id case.
                var linkId = report.Groups[1].Value;
                if (linkId == string.Empty)
                {
                    linkId = "1";
                    type = "row";
                }
                var tag = TransformReportPlayerTag(report.Groups[2].Value);
                var reportTag = "report" + linkId + ":" + type + "." + tag;
                return Enclose(reportTag, enclosed);
            }

            // The second form names the type in brackets: "report2[row].player.name" fails the
            // first pattern at the "[" and here gives link "2", type "row" and
            // "report2:row.$player.name".
            report = Regex.Match(value, @"^report([^\.\[\]]+)\[([^\]]+)\]\.(.+)$");
            if (report.Success)
            {
                var linkId = report.Groups[1].Value;
                var type = report.Groups[2].Value;
                var tag = TransformReportPlayerTag(report.Groups[3].Value);
                var reportTag = "report" + linkId + ":" + type + "." + tag;
                return Enclose(reportTag, enclosed);
            }
            //Syntax error -- did not match
            return Enclose(value, enclosed);
        }

        /// <summary>
        /// Each call returns a new random GUID in its default hyphenated string form.
        /// </summary>
        private static string NewGuid() => Guid.NewGuid().ToString();

        #endregion

        #region Project IO
        /// <summary>
        /// Opens the file read-only and deserializes T, with the extra types made known to the
        /// serializer. Any exception, from a missing file to malformed XML, is printed through
        /// PrintError, and a T made by Activator.CreateInstance is returned instead, so callers get
        /// an object rather than an exception.
        /// </summary>
        private static T Deserialize<T>(string fileName, Type[] types)
        {
            try
            {
                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    stream.Position = 0;
                    using (var reader = new XmlTextReader(stream))
                    {
                        // With no resolver, external resources such as DTDs referenced by the
                        // document are not fetched.
                        reader.XmlResolver = null;
                        var serializer = new XmlSerializer(typeof(T), types);
                        // Normalization off keeps attribute whitespace as written and skips the
                        // reader's invalid-character checks.
                        reader.Normalization = false;
                        return (T)serializer.Deserialize(reader);
                    }
                }
            }
            catch (Exception e)
            {
                PrintError(e, "FileProjectLoader.Deserialize<T>(string fileName, Type[] types)");
            }
            return (T)Activator.CreateInstance(typeof(T));

        }

        /// <summary>
        /// Serializes using the runtime type of obj plus the given extra types; StreamWriter
        /// creates or overwrites the file. Errors are printed rather than thrown, so the caller is
        /// not told of a failed write.
        /// </summary>
        private static void Serialize(string fileName, object obj, Type[] types)
        {
            try
            {
                using (var writer = new StreamWriter(fileName))
                {
                    var serializer = new XmlSerializer(obj.GetType(), types);
                    serializer.Serialize(writer, obj);
                }
            }
            catch (Exception e)
            {
                PrintError(e, "FileProjectLoader.Serialize(string fileName, object obj, Type[] types)");
            }
        }

        /// <summary>
        /// Prints the outer message, then each inner exception down the chain with two more spaces
        /// of indent per level; an exception with two nested inner ones prints lines indented by 0,
        /// 2 and 4 spaces.
        /// </summary>
        private static void PrintError(Exception ex, string from)
        {
            Console.WriteLine("{0} failed: {1}", from, ex.Message);
            string prefix = string.Empty;
            while (ex.InnerException != null)
            {
                prefix += "  ";
                Console.WriteLine("{0}Inner exception: {1}", prefix, ex.InnerException.Message);
                ex = ex.InnerException;
            }
        }
        #endregion
    }
}
