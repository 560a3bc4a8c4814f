/*
 * Tests saving, loading and importing projects with DefaultProjectManager, and formats read from
 * project properties. SaveAs and the no-argument Load take their paths from the fixture's shared
 * dialog service, so Dispose clears those names after each test and deletes the per-test temp
 * folder. Tests that touch shared state, the default project file or the shared project's
 * properties, restore it in finally.
 */
using System;
using System.IO;
using System.Linq;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.ReportServices;
using Xunit;

namespace SportsDataInterface.Tests.Domain
{
    [Collection("Domain")]
    public class ProjectTests : IDisposable
    {
        private readonly DomainWiring _wiring;
        /// <summary>
        /// A new GUID-named temp folder for each test instance keeps files from different tests
        /// apart.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srdi-" + Guid.NewGuid().ToString("N"));

        public ProjectTests(DomainWiring wiring)
        {
            _wiring = wiring;
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Resets both names so the next test's file dialogs read as cancelled unless it sets
            // them.
            _wiring.Dialogs.OpenFileName = _wiring.Dialogs.SaveFileName = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void Project_SavedAndLoadedBack()
        {
            var path = Path.Combine(_folder, "show.srdi");
            var manager = new DefaultProjectManager();
            _wiring.Dialogs.SaveFileName = path;
            // SaveAs takes its path from SaveFileName, so the project is saved to show.srdi in the
            // temp folder.
            manager.SaveAs();

            // The project is empty here, so the name stays "helper" (asserted below).
            var script = new Script { Id = manager.GenerateProjectEntityId(), Name = manager.GenerateUniqueScriptName("helper"), Type = ScriptType.Helper };
            script.ScriptArguments.Add(new ScriptArgument { Id = "a1", Name = "arg1" });
            // "arg1" is already taken, and the test expects "arg2".
            script.ScriptArguments.Add(new ScriptArgument { Id = "a2", Name = manager.GenerateUniqueScriptArgumentName(script.ScriptArguments, "arg1") });
            var scripts = new ScriptFolder { Name = "Scripts" };
            scripts.Scripts.Add(script);
            manager.ProjectContainer.ScriptFolders.Add(scripts);
            // After "helper" is added, the next name is expected to be "helper1".
            var nextName = manager.GenerateUniqueScriptName("helper");

            // LinkedBasePageId names no page, and after loading it is expected to be empty while
            // the type stays Linked.
            var page = new Page { Id = "p1", Name = "Scores", Type = PageType.Linked, LinkedBasePageId = "gone" };
            var field = new Field { Tab = "1", Type = FieldType.CustomField, CustomFieldId = script.Id, IsArrayEnabled = true, ArrayCount = 3 };
            field.CustomFieldArguments.Add(new CustomFieldArgument { Id = "a2", Value = "x" });
            // "dropped" matches no argument of the script; the loaded field keeps only "a2".
            field.CustomFieldArguments.Add(new CustomFieldArgument { Id = "dropped", Value = "y" });
            page.Fields.Add(field);
            // The report does not exist, so the loaded page is expected to have no linked reports.
            page.LinkedReports.Add(new LinkedReport { ReportId = "no-such-report" });
            var pages = new PageFolder { Name = "Pages" };
            pages.Pages.Add(page);
            manager.ProjectContainer.PageFolders.Add(pages);
            manager.Save();

            // No Load call is made: the asserts expect a new manager to open the project last
            // saved at show.srdi. ArrayStart was never set and is expected back as 1.
            var loaded = new DefaultProjectManager();

            Assert.Equal(path, loaded.ProjectLocation);
            var loadedScript = loaded.ProjectContainer.ScriptFolders.Single().Scripts.Single();
            Assert.Equal(("helper", ScriptType.Helper), (loadedScript.Name, loadedScript.Type));
            Assert.Equal(new[] { "arg1", "arg2" }, loadedScript.ScriptArguments.Select(x => x.Name));
            Assert.Equal("helper1", nextName);
            var loadedPage = loaded.ProjectContainer.PageFolders.Single().Pages.Single();
            var loadedField = loadedPage.Fields.Single();
            Assert.Equal((true, 3, 1), (loadedField.IsArrayEnabled, loadedField.ArrayCount, loadedField.ArrayStart));
            Assert.Equal("a2", loadedField.CustomFieldArguments.Single().Id);
            Assert.Empty(loadedPage.LinkedReports);
            Assert.Equal((PageType.Linked, ""), (loadedPage.Type, loadedPage.LinkedBasePageId));
        }

        [Fact]
        public void UnreadableProject_OkLoadsTheSavedDefaultProject_AndLeavesItsFile()
        {
            // The default project file is shared by every run from this folder, so its bytes are
            // kept and restored, or the file deleted if none existed.
            var defaultPath = Path.Combine(AppContext.BaseDirectory, "projects", "default.srdi");
            var saved = File.Exists(defaultPath) ? File.ReadAllBytes(defaultPath) : null;
            var broken = Path.Combine(_folder, "broken.srdi");
            File.WriteAllText(broken, "not a project");
            try
            {
                var manager = new DefaultProjectManager();
                _wiring.Dialogs.SaveFileName = defaultPath;
                // Saves the in-memory project as the default project, so the "Kept" folder is in
                // that file.
                manager.SaveAs();
                manager.ProjectContainer.PageFolders.Add(new PageFolder { Name = "Kept" });

                // Dialogs.Answer is true, so any confirmation is accepted; the asserts expect the
                // manager to stay on the default project with "Kept" still present after the
                // broken file fails to load.
                manager.Load(broken);
                manager.Save();

                Assert.Equal(defaultPath, manager.ProjectLocation);
                Assert.Contains(manager.ProjectContainer.PageFolders, x => x.Name == "Kept");
                Assert.Contains("Kept", File.ReadAllText(defaultPath));
            }
            finally
            {
                if (saved == null)
                    File.Delete(defaultPath);
                else
                    File.WriteAllBytes(defaultPath, saved);
            }
        }

        [Fact]
        public void ProjectFormats_ComeFromTheProjectProperties_OrTheCallersDefault()
        {
            // These are the shared project's properties; keys prefixed "Tests." are removed in
            // finally so other tests do not see them.
            var properties = DomainWiring.ProjectManager.ProjectContainer.Properties;
            properties.Set("Tests.Ordinal", "{nnn} ({NN})");
            properties.Set("Tests.Percent", "0.0%%");
            properties.Set("Tests.Case", TextCaseStyle.Upper);
            try
            {
                // For 3, "{nnn} ({NN})" gives "Third (3RD)"; the stored format wins over the
                // caller's "{n}".
                Assert.Equal("Third (3RD)", FormattingHelper.FormatOrdinalStyle(3, "Tests", "Ordinal", "{n}"));
                // The stored "0.0%%" gives "45.6%", replacing the caller's "0".
                Assert.Equal("45.6%", FormattingHelper.FormatNumber(0.456, "Tests", "Percent", "0"));
                // The key "Unset" is not stored, so the caller's "0.0%" is used and yields "45.6".
                Assert.Equal("45.6", FormattingHelper.FormatNumber(0.456, "Tests", "Unset", "0.0%"));
                // The stored Upper case style overrides the caller's Normal, so "Home" becomes
                // "HOME".
                Assert.Equal("HOME", DependencyManager.Instance.ResolveInstance<IFormattingManager>().FormatTextCaseStyle("Home", "Tests", "Case", TextCaseStyle.Normal));
            }
            finally
            {
                properties.RemoveAll(x => x.Name.StartsWith("Tests."));
            }
        }

        [Fact]
        public void OldFormatProject_ImportedOnLoad()
        {
            var source = Path.Combine(_folder, "old.xml");
            // Copied into the temp folder so the converted project is written beside it as "old
            // (converted).srdi".
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Domain", "Data", "old-project.xml"), source);
            var manager = new DefaultProjectManager();
            _wiring.Dialogs.OpenFileName = source;

            // Load with no path takes the file from OpenFileName.
            manager.Load();

            Assert.Equal(Path.Combine(_folder, "old (converted).srdi"), manager.ProjectLocation);
            var project = manager.ProjectContainer;
            var page = project.PageFolders.Single(x => x.Name == "Default").Pages.Single();
            Assert.Equal(("Leaders", "None", "100"), (page.Name, page.Context.Name, page.Properties.PageRangeMasks.Single().Mask));
            // The third field's own value is empty because it was imported as a custom field,
            // whose single argument holds "report1:row.hr".
            Assert.Equal(new[] { "report1:row.avg", "{report2:data.$player.name} hits", "" }, page.Fields.Select(x => x.Value));
            Assert.Equal(FieldType.CustomField, page.Fields[2].Type);
            Assert.Equal("report1:row.hr", page.Fields[2].CustomFieldArguments.Single().Value);
            var filter = page.LinkedReports.Single().Properties.Get<string>("Filters", null);
            Assert.Contains("\"value\":\"SelectedGame.Batter\"", filter);

            var report = project.ReportFolders.Single().Reports.Single();
            Assert.Equal("ext-1", report.Properties.Get("ReportId", ""));
            var sort = report.Properties.Get("ColumnSorting", new ReportColumnSorting()).Single();
            Assert.Equal(("avg", 2), (sort.Id, sort.SortDirection));
            var script = project.ScriptFolders.Single().Scripts.Single();
            Assert.Equal(("Double", ScriptType.CustomField, ScriptArgumentType.Number), (script.Name, script.Type, script.ScriptArguments.Single().Type));
        }
    }
}
