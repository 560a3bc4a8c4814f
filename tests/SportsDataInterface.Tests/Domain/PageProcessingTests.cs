/*
 * Tests page processing against the services registered by the DomainWiring fixture. They cover
 * live-insert token resolution from user elements and request pages whose expressions, scripts and
 * custom fields run through PageTestService and the request page processor. They also cover
 * logging to per-target daily files and page-number mask matching. Objects added to the shared
 * project are removed in finally blocks, because the project manager is process-wide.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.UserElements;
using Xunit;

namespace SportsDataInterface.Tests.Domain
{
    /// <summary>
    /// The "Domain" collection shares the DomainWiring fixture, so user element types, processors
    /// and the default page service are registered before these tests run.
    /// </summary>
    [Collection("Domain")]
    public class PageProcessingTests
    {
        /// <summary>
        /// Type defaults to Tag; only the "!" field below passes Text.
        /// </summary>
        private static Field Tag(string tab, string value, FieldType type = FieldType.Tag) => new Field { Tab = tab, Value = value, Type = type };

        /// <summary>
        /// ServiceId comes from a new DefaultPageService's Id, the same service type DomainWiring
        /// registers; the casts below need the type names to give those concrete Properties and
        /// State classes.
        /// </summary>
        private static UserElement Element(string name, string type) =>
            new UserElement { Name = name, Type = type, ServiceId = new SportsDataInterface.Presentation.Launcher.DefaultPageService().Id };

        [Fact]
        public async Task LiveInsert_ResolvesUserElementTokens()
        {
            var note = Element("note", "Note");
            ((EditableNoteProperties)note.Properties).DefaultText = "Hello";
            var option = Element("opt", "Option");
            ((OptionProperties)option.Properties).ValueTrue = "Yes";
            // SelectedIndex 1 picks the second item, so the group answers label "Away" and value
            // "A".
            var group = Element("grp", "OptionGroup");
            ((OptionGroupProperties)group.Properties).Items.Add(new OptionGroupItem { Label = "Home", Value = "H" });
            ((OptionGroupProperties)group.Properties).Items.Add(new OptionGroupItem { Label = "Away", Value = "A" });
            ((OptionGroupState)group.State).SelectedIndex = 1;

            var page = new Page { Type = PageType.LiveInsert, LiveInsertPage = "500", LiveInsertTemplate = "Lower" };
            page.UserElements.Add(note);
            page.UserElements.Add(option);
            page.UserElements.Add(group);
            // Expected results: "note:text" gives the default text "Hello", and "opt:value
            // opt:enabled" gives "Yes 1", the two values joined by the space between the tokens.
            page.Fields.Add(Tag("1", "note:text"));
            page.Fields.Add(Tag("2", "opt:value opt:enabled"));
            // Braced tokens sit inside literal text; grp:index answers 2 for SelectedIndex 1, so
            // the index is one-based.
            page.Fields.Add(Tag("3", "{grp:label} ({grp:index}) {grp:value}"));
            // A second field on tab "3" is appended to that tab's result, turning "Away (2) A"
            // into "Away (2) A!".
            page.Fields.Add(Tag("3", "!", FieldType.Text));
            // An unknown token resolves to empty, leaving only the brackets "[]".
            page.Fields.Add(Tag("4", "[{note:missing}]"));

            await PageServiceManager.Instance.ProcessLiveInsert(page);
            var result = PageServiceManager.Instance.GetLiveInsertProcessorResult(page);

            // The result's page and template come from LiveInsertPage and LiveInsertTemplate.
            Assert.Equal(("500", "Lower"), (result.Page, result.Template));
            Assert.Equal("Hello", result["1"]);
            Assert.Equal("Yes 1", result["2"]);
            Assert.Equal("Away (2) A!", result["3"]);
            Assert.Equal("[]", result["4"]);
        }

        [Fact]
        public async Task RequestPage_EvaluatesExpressionsAndScriptsInV8()
        {
            // The helper is called as _twice in expressions; twice(21) gives the 42 asserted
            // below.
            var helper = new Script { Id = "h1", Name = "twice", Type = ScriptType.Helper, Code = "return $n * 2;" };
            helper.ScriptArguments.Add(new ScriptArgument { Id = "hn", Name = "n", Type = ScriptArgumentType.Number });
            var userScript = new Script { Id = "u1", Name = "Label", Code = "return $who + ':' + $n * 2;" };
            // IsTag false keeps the default "2" literal, and the field's argument of "5" overrides
            // it, so $n * 2 is 10.
            userScript.ScriptArguments.Add(new ScriptArgument { Id = "a1", Name = "n", Type = ScriptArgumentType.Number, IsTag = false, DefaultValue = "2" });
            // This default names the page:number tag and is resolved as one, so with page 123 the
            // custom field gives "123:10".
            userScript.ScriptArguments.Add(new ScriptArgument { Id = "a2", Name = "who", DefaultValue = "page:number" });
            var folder = new ScriptFolder { Name = "Scripts" };
            folder.Scripts.Add(helper);
            folder.Scripts.Add(userScript);

            var page = new Page { Name = "Scripted" };
            // The mask "1**" matches 123 but not 223, so the second ProcessAsync call answers
            // nothing.
            page.Properties.PageRangeMasks.Add(new PageRangeMask { Mask = "1**" });
            page.Fields.Add(new Field { Tab = "e", Type = FieldType.Expression, Expression = "_twice(21) + '/' + $['page:number']" });
            // The script assigns but returns nothing, and the test expects "?" for it.
            page.Fields.Add(new Field { Tab = "s", Type = FieldType.Script, Script = "var x = $['page:name'];" });
            // A thrown error is expected to give "?error".
            page.Fields.Add(new Field { Tab = "x", Type = FieldType.Script, Script = "throw new Error('boom');" });
            var custom = new Field { Tab = "c", Type = FieldType.CustomField, CustomFieldId = "u1" };
            custom.CustomFieldArguments.Add(new CustomFieldArgument { Id = "a1", IsTag = false, Value = "5" });
            page.Fields.Add(custom);

            // This is the shared project of the fixture's manager, so the helper script is visible
            // to the processor; the folder is removed in finally.
            var project = DomainWiring.ProjectManager.ProjectContainer;
            project.ScriptFolders.Add(folder);
            try
            {
                // As the page's test console runs it, for its number only.
                var console = new PageTestService { ProcessPageWildcards = false, PageNumber = "123" };
                Dictionary<string, string> result = null;
                // ToDictionary needs distinct tabs, which holds for the four fields here.
                console.TestCompleted += (s, e) => result = e.Results.ToDictionary(x => x.Tab, x => x.Value);
                // The asserts read result after this await, so they rely on TestCompleted having
                // fired by then.
                await console.RunTestAsync(page);
                var miss = await DependencyManager.Instance.ResolveInstance<IRequestPageProcessor>().ProcessAsync(page, "223");

                Assert.Equal("42/123", result["e"]);
                Assert.Equal("?", result["s"]);
                Assert.Equal("?error", result["x"]);
                Assert.Equal("123:10", result["c"]);
                Assert.Empty(miss);
            }
            finally
            {
                project.ScriptFolders.Remove(folder);
            }
        }

        [Fact]
        public void Log_EntriesGoToTheTargetsDailyFile_ErrorsToItsOwn()
        {
            // A GUID makes the message unique, so text left in the day's log file by earlier runs
            // cannot satisfy the assert.
            string entry = "entry " + System.Guid.NewGuid();
            LogEntry raised = null;
            System.EventHandler<LogEntryEventArgs> added = (s, e) => raised = e.Entry;
            // Logged before subscribing, so at least one entry exists for the reader below and its
            // event is not the one captured.
            LogManager.Instance.LogMessage("tests", "Tests", "before " + entry);
            LogManager.Instance.LogEntryAdded += added;
            try
            {
                // The entries a reader holds stay readable while another entry is logged.
                using var reading = LogManager.Instance.GetLogEntries().GetEnumerator();
                reading.MoveNext();
                LogManager.Instance.LogError("tests", "Tests", entry);
                while (reading.MoveNext()) { }
            }
            finally
            {
                // Unsubscribed in finally so the handler does not outlive the test on the shared
                // LogManager.
                LogManager.Instance.LogEntryAdded -= added;
            }

            string logs = Path.Combine(System.AppContext.BaseDirectory, "logs");
            // Errors for a target go to "<date>_<target>_errors.log" under the logs folder beside
            // the test binaries.
            Assert.Contains(entry, File.ReadAllText(Path.Combine(logs, $"{System.DateTime.Today:yyyy-MM-dd}_tests_errors.log")));
            Assert.Equal((true, "tests", entry), (raised.IsError, raised.Target, raised.Message));
        }

        [Theory]
        [InlineData("0123", 0, "1**", true, "", -1)]
        [InlineData("1234", 2, "12 00", true, "34", -1)]
        [InlineData("102", 0, "101-104", true, "", 1)]
        [InlineData("105", 0, "101-104", false, "", -1)]
        [InlineData("12", 2, "1200", false, "", -1)]
        public void PageNumberHelper_MatchesMasks(string pageNumber, int blockSize, string mask, bool success, string block, int rangeIndex)
        {
            // The mask list puts "9" first, so a match is always at index 1 and a miss reports -1.
            // For "102" in "101-104" the range holds four numbers and 102 is at index 1. With a
            // block size of 2, "1234" against "12 00" leaves block "34".
            var match = PageNumberHelper.Match(pageNumber, blockSize, new[] { "9", mask });

            Assert.Equal(success, match.Success);
            Assert.Equal(success ? 1 : -1, match.Index);
            Assert.Equal(block, match.Block);
            Assert.Equal(rangeIndex >= 0, match.IsCustomRange);
            if (rangeIndex >= 0)
                Assert.Equal((rangeIndex, 4), (match.CustomRangeIndex, match.CustomRangeCount));
        }
    }
}
