/*
 * Runs the reports plugin through ReportServiceManager and RenlavanNbaReportRunner against the
 * shared ReportsFixture. Each test builds a Report whose Properties carry a report id and optional
 * filter presets, then runs or validates it. It then checks both the returned result and the last
 * HTTP request the fixture recorded for that report's path. NewReport and Preset build the inputs,
 * and SentFilters reads back the filters JSON that went out. The managers are process-wide
 * singletons and the assertions read the latest request per path, so the tests share one fixture
 * and await each run before looking at its request.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using SportsDataInterface.Plugins.RenlavanReports.Utilities;
using Xunit;

namespace SportsDataInterface.Tests.Reports
{
    /// <summary>
    /// Shares one ReportsFixture with the other tests of the collection, and its definition turns
    /// off parallel runs with other collections, so the requests LastRequest reads come only from
    /// these tests.
    /// </summary>
    [Collection("Reports")]
    public class ReportTests
    {
        /// <summary>
        /// Used to read the requests the web server recorded, never to change setup.
        /// </summary>
        private readonly ReportsFixture _fixture;

        public ReportTests(ReportsFixture fixture) => _fixture = fixture;

        /// <summary>
        /// Name mirrors reportId and ServiceId picks the report service, either the fixture's NBA
        /// or its MLB one. The ReportId property becomes the path segment under /reports/v1/.
        /// Filters is set only when at least one preset is given, so a report without presets
        /// carries no Filters entry at all, not an empty list.
        /// </summary>
        private static Report NewReport(string serviceId, string reportId, params FilterPreset[] presets)
        {
            var report = new Report { Name = reportId, ServiceId = serviceId };
            report.Properties.Set("ReportId", reportId);
            if (presets.Length > 0)
            {
                var filters = new FilterPresets();
                filters.AddRange(presets);
                report.Properties.Set("Filters", filters);
            }
            return report;
        }

        /// <summary>
        /// Name and Key are both key, each string becomes a value whose label and value are equal,
        /// and GameSequenceCount is fixed at 5. The same strings fill the range ends: for "10","20"
        /// RangeValue1 is "10" and RangeValue2 is "20", one value fills both ends, and no values
        /// leave both null. Type decides which of these fields is sent.
        /// </summary>
        private static FilterPreset Preset(FilterType type, string key, params string[] values)
        {
            var preset = new FilterPreset { Name = key, Key = key, Type = type, GameSequenceCount = 5 };
            preset.Values.AddRange(values.Select(x => new FilterPresetValue { Label = x, Value = x }));
            preset.RangeValue1.Value = values.FirstOrDefault();
            preset.RangeValue2.Value = values.LastOrDefault();
            return preset;
        }

        /// <summary>
        /// Returns the filters array as compact JSON, or null when the body has no filters key,
        /// which is how a preset with no values shows up.
        /// </summary>
        private string SentFilters(string reportId) =>
            JObject.Parse(_fixture.LastRequest("/reports/v1/" + reportId).Body)["filters"]?.ToString(Formatting.None);

        [Fact]
        public async Task RunReport_SendsFiltersAndSort_RowsComeBackUnderTheirTokenNames()
        {
            var report = NewReport(ReportsFixture.NbaServiceId, "nba-players", Preset(FilterType.Includes, "seasons", "2024"));
            // Sent as the limit field, first in the body.
            report.Properties.Set("Limit", 10);
            var manager = ReportServiceManager.Instance;
            // Column 5 is points in the column list checked below, and this first run provides the
            // column object the sort toggles take.
            var points = (await manager.RunReportAsync(ReportExecutionContext.FromReport(report))).Columns.ElementAt(5);

            // The Reports tab's column header: ascending, then descending; each runs the report again.
            await manager.ToggleReportColumnSort(report, points);
            // The second toggle turns ascending into descending, so the captured body has dir desc
            // with priority 0 and the column reports SortDirection 2.
            await manager.ToggleReportColumnSort(report, points);

            // Reads the result the manager kept from its last run, without running again.
            var result = manager.GetReportResult(report);
            var sent = _fixture.LastRequest("/reports/v1/nba-players");
            // The key set on the settings manager goes out unchanged as the Authorization header
            // of a POST.
            Assert.Equal(("POST", ReportsFixture.Key), (sent.Method, sent.Headers["Authorization"]));
            // Exact text, so field order (limit, sortBy, filters) and the eq operator for an
            // Includes preset are all fixed.
            Assert.Equal(@"{""limit"":10,""sortBy"":[{""id"":""points"",""dir"":""desc"",""priority"":0}],""filters"":[{""key"":""seasons"",""operator"":""eq"",""values"":[""2024""]}]}", sent.Body);
            Assert.Equal(new[] { "rank", "playerid", "teamid", "season", "games_played", "points", "def_rebs", "fgpct" }, result.Columns.Select(x => x.Name));
            // 301 comes before 250, matching the descending sort that was sent.
            Assert.Equal(new[] { "301", "250" }, result.Rows.Select(x => x.Cells.ElementAt(5).Value));
            // The rank column, first in the list, cannot be sorted.
            Assert.False(result.Columns.First().IsSortable);
            Assert.Equal((true, 2), (result.Columns.ElementAt(5).IsSorted, result.Columns.ElementAt(5).SortDirection));

            // Clearing runs the report again, and the new body leaves sortBy out entirely.
            await manager.ClearColumnSorting(report);
            Assert.DoesNotContain("sortBy", _fixture.LastRequest("/reports/v1/nba-players").Body);
        }

        /// <summary>
        /// Includes sends one eq filter holding all values, and Excludes sends one neq filter per
        /// value. Range sends between with the first and last values. GameSequence ignores the
        /// values and sends last_x_games with the preset's count of 5. The batterIds key goes out
        /// as batterPlayerIds, and an Includes preset with no values sends no filters key (null).
        /// </summary>
        [Theory]
        [InlineData(FilterType.Includes, "seasons", "2024,2023", @"[{""key"":""seasons"",""operator"":""eq"",""values"":[""2024"",""2023""]}]")]
        [InlineData(FilterType.Excludes, "playerIds", "r-1,r-2", @"[{""key"":""playerIds"",""operator"":""neq"",""values"":[""r-1""]},{""key"":""playerIds"",""operator"":""neq"",""values"":[""r-2""]}]")]
        [InlineData(FilterType.Range, "h", "10,20", @"[{""key"":""h"",""operator"":""between"",""values"":[""10"",""20""]}]")]
        [InlineData(FilterType.GameSequence, "games", "", @"[{""key"":""games"",""direction"":""last_x_games"",""values"":[""5""]}]")]
        [InlineData(FilterType.Includes, "batterIds", "r-1", @"[{""key"":""batterPlayerIds"",""operator"":""eq"",""values"":[""r-1""]}]")]
        [InlineData(FilterType.Includes, "seasons", "", null)]
        public async Task FilterPresets_BecomeTheFiltersSent(FilterType type, string key, string values, string expected)
        {
            // RemoveEmptyEntries turns "" into an empty array, so that row's preset has no values
            // and null range ends.
            var report = NewReport(ReportsFixture.MlbServiceId, "mlb-players", Preset(type, key, values.Split(',', System.StringSplitOptions.RemoveEmptyEntries)));

            await ReportServiceManager.Instance.RunReportAsync(ReportExecutionContext.FromReport(report));

            Assert.Equal(expected, SentFilters("mlb-players"));
        }

        /// <summary>
        /// Validation asks GET /reports/v1/{id}/metadata. nba-players passes, nba-totals lacks a
        /// Player ID or Team ID column, and an unknown report's message contains the HTTP status
        /// 404.
        /// </summary>
        [Theory]
        [InlineData("nba-players", true, "Report successfully validated.")]
        [InlineData("nba-totals", false, "The selected report does not contain a Player ID or Team ID column")]
        [InlineData("missing", false, "404")]
        public async Task ValidateReport_NeedsAPlayerOrTeamIdColumn(string reportId, bool success, string message)
        {
            var result = await ReportServiceManager.Instance.ValidateReportAsync(NewReport(ReportsFixture.NbaServiceId, reportId));

            Assert.Equal(success, result.Success);
            // Contains, so text around the expected message is allowed.
            Assert.Contains(message, result.Message);
            var sent = _fixture.LastRequest($"/reports/v1/{reportId}/metadata");
            Assert.Equal(("GET", ReportsFixture.Key), (sent.Method, sent.Headers["Authorization"]));
        }

        [Fact]
        public async Task ReportTokenizer_ReadsRowsByEntityIndexAndSource()
        {
            var report = NewReport(ReportsFixture.MlbServiceId, "mlb-players");
            var result = await ReportServiceManager.Instance.RunReportAsync(ReportExecutionContext.FromReport(report));
            var page = new Page();
            // The Lineup user element is the source behind the sources.Lineup tokens, and the
            // fixture registers its page service.
            page.UserElements.Add(LineupPageService.Element("Lineup"));

            var tokenizer = ReportServiceManager.Instance.GetReportService(report).GetTokenizer(result, page, new object[] { new Player { Id = "rp-2" } }, 1);

            // data.h and sources.Lineup.selected1.h give the same 12, and both sides involve
            // player rp-2, while row.h reads a different value, 30.
            Assert.Equal("12", tokenizer.GetValue("data.h"));
            Assert.Equal("30", tokenizer.GetValue("row.h"));
            Assert.Equal("6.2", tokenizer.GetValue("row.ip"));
            // $raw skips formatting: the same ip column shows 6.2 formatted and 20 raw.
            Assert.Equal("20", tokenizer.GetValue("row.$raw.ip"));
            // $player and $team resolve through the mlb roster the fixture loads, giving Able and
            // SEA.
            Assert.Equal("Able", tokenizer.GetValue("row.$player.lastname.noformat"));
            Assert.Equal("SEA", tokenizer.GetValue("row.$team.citycode"));
            Assert.Equal("12", tokenizer.GetValue("sources.Lineup.selected1.h"));
        }

        [Fact]
        public async Task Runner_ReturnsValuesByTokenName()
        {
            // The runner is a singleton, so this filter name stays set for every later run in the
            // process.
            RenlavanNbaReportRunner.Instance.SetGameIdsFilterName("gameIds");
            // The empty entry between the two commas in the opponent list is dropped, as the sent
            // filters below show.
            var result = await RenlavanNbaReportRunner.Instance.RunAsync("nba-players", 2024, "g-9", "sr:team:1,,sr:team:2");

            // Season and opponent filters carry no operator key, while the excluded game id uses
            // neq under the name set above.
            Assert.Equal(@"[{""key"":""seasons"",""values"":[""2024""]},{""key"":""gameIds"",""operator"":""neq"",""values"":[""g-9""]},{""key"":""opponentIds"",""values"":[""sr:team:1"",""sr:team:2""]}]", SentFilters("nba-players"));
            Assert.Equal(2, result.RowCount);
            // GetValue returns the cell text and GetIntValue parses it: row 0 games_played is
            // "10", row 1 def_rebs is 12.
            Assert.Equal(("10", 12), (result.GetValue(0, "games_played"), result.GetIntValue(1, "def_rebs")));
            Assert.Equal(new[] { "sr:player:1" }, result.GetPlayerIds(0));
            Assert.Equal(new[] { "sr:team:2" }, result.GetTeamIds(1));
            // A name that is not a column, such as gp, throws instead of returning null.
            Assert.Throws<System.InvalidOperationException>(() => result.GetValue(0, "gp"));
        }

        [Fact]
        public async Task ApiErrorStatus_GivesNoResult()
        {
            var report = NewReport(ReportsFixture.NbaServiceId, "broken");

            // A 500 from the API gives null from both the manager and the runner rather than an
            // exception.
            Assert.Null(await ReportServiceManager.Instance.RunReportAsync(ReportExecutionContext.FromReport(report)));
            Assert.Null(await RenlavanNbaReportRunner.Instance.RunAsync("broken", 2024));
            Assert.Equal(500, _fixture.LastRequest("/reports/v1/broken").Status);
        }

        [Fact]
        public void FilterEditor_SavesTheEnabledFiltersAsPresets()
        {
            var presets = new FilterPresets();
            var context = ReportExecutionContext.FromReport(NewReport(ReportsFixture.MlbServiceId, "mlb-players"));
            // The last argument picks the filter selected on opening, by name.
            var viewModel = new EditFiltersViewModel(new MlbFilterEditorService(), context, presets, "Player");

            Assert.Equal("Player", viewModel.SelectedFilter.Model.Name);
            viewModel.SelectedFilter.IsEnabled = true;
            // Values are listed under display labels, and the one labelled Bo Baker (SEA) carries
            // id r-2.
            viewModel.SelectedFilter.EditorViewModel.FilterValues.Single(x => x.Model.Label == "Bo Baker (SEA)").IsEnabled = true;
            // Saving fills the presets collection passed in and sets DialogResult.
            viewModel.SaveCommand.Execute(null);

            var preset = Assert.Single(presets);
            // The Player filter is saved as an Includes preset on key playerIds holding only the
            // enabled value.
            Assert.Equal(("playerIds", FilterType.Includes, "r-2"), (preset.Key, preset.Type, preset.Values.Single().Value));
            Assert.True(viewModel.DialogResult);
        }
    }
}
