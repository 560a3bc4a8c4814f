/*
 * Tests the project-editing commands of the page, field, report and script view models against the
 * shared test base. The base provides the project, the selection state, scripted dialog answers
 * and a save counter. Each test builds a small project through the base or through the commands
 * themselves and runs one command. It then checks the domain model, the selected page or report,
 * the dialog text and the number of saves.
 */
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Editors;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;
using SportsDataInterface.Presentation.Common.ViewModels.Scripts;
using Xunit;

namespace SportsDataInterface.Tests.Common
{
    [Collection("Common")]
    public class ProjectCommandTests : CommonTestBase
    {
        [Theory]
        [InlineData(PageType.Request, "Request Page 2")]
        [InlineData(PageType.Linked, "Linked Page 1")]
        [InlineData(PageType.LiveInsert, "Live Insert 1")]
        public void AddPage_NamesByTypeSelectsAndSaves(PageType type, string expectedName)
        {
            // The folder starts with one seeded page, so the view model ends with two pages. The
            // expected names imply that this page counts as a Request page: a new Request page is
            // numbered 2, while the first Linked and Live Insert pages are numbered 1.
            var folder = AddPageFolder("Existing");
            var folderViewModel = new PageFolderViewModel(folder);
            // The default arm covers LiveInsert, the only type left among the inline cases.
            var command = type switch
            {
                PageType.Request => folderViewModel.AddRequestPageCommand,
                PageType.Linked => folderViewModel.AddLinkedPageCommand,
                _ => folderViewModel.AddLiveInsertCommand
            };

            command.Execute(null);

            // The new page is appended last. It needs a non-empty Id, must become the selected
            // page, and must be saved exactly once.
            var page = folder.Pages.Last();
            Assert.Equal((expectedName, type), (page.Name, page.Type));
            Assert.False(string.IsNullOrEmpty(page.Id));
            Assert.Same(page, State.SelectedPage);
            Assert.Equal(1, Manager.Saves);
            Assert.Equal(2, folderViewModel.Pages.Count);
        }

        [Fact]
        public void DuplicatePage_AddsCopyWithFieldsAndNewId()
        {
            var folder = AddPageFolder("Scores");
            var page = folder.Pages[0];
            // The field gives the copy something to prove a deep copy: the same Value, but a
            // different Field object.
            page.Fields.Add(new Field { Tab = "T1", Value = "game.score" });

            new PageViewModel(page).DuplicatePageCommand.Execute(null);

            var copy = folder.Pages[1];
            Assert.Equal("Scores", copy.Name);
            Assert.NotEqual(page.Id, copy.Id);
            Assert.Equal("game.score", copy.Fields.Single().Value);
            Assert.NotSame(page.Fields[0], copy.Fields[0]);
        }

        [Theory]
        [InlineData(MoveOperation.Up, "B,A,C")]
        [InlineData(MoveOperation.Down, "A,C,B")]
        [InlineData(MoveOperation.ToTop, "B,A,C")]
        [InlineData(MoveOperation.ToBottom, "A,C,B")]
        public void MoveField_FollowsOperationAndStopsAtEnds(MoveOperation operation, string expected)
        {
            var page = AddPageFolder("P").Pages[0];
            // Three fields are added through the command, then tagged A, B and C so their order
            // can be read from the tabs.
            var addField = new AddFieldCommand(page.Fields);
            for (int i = 0; i < 3; i++)
                addField.Execute(null);
            foreach (var (field, tab) in page.Fields.Zip(new[] { "A", "B", "C" }))
                field.Tab = tab;

            var middle = new FieldViewModel(page.Fields[1]);
            // B is one step from either end, so Up and ToTop both give B,A,C, and Down and
            // ToBottom both give A,C,B.
            middle.MoveFieldCommand.Execute(operation);

            Assert.Equal(expected, string.Join(",", page.Fields.Select(x => x.Tab)));
            // The first field can't move up and the last can't move to the bottom; a null
            // operation is also refused.
            Assert.False(new MoveFieldCommand(page.Fields[0]).CanExecute(MoveOperation.Up));
            Assert.False(new MoveFieldCommand(page.Fields[2]).CanExecute(MoveOperation.ToBottom));
            Assert.False(middle.MoveFieldCommand.CanExecute(null));
        }

        [Fact]
        public void AddAndDuplicateField_NumberTabsAndCopyTheField()
        {
            var page = AddPageFolder("P").Pages[0];
            var pageViewModel = new PageViewModel(page);
            pageViewModel.AddFieldCommand.Execute(null);
            pageViewModel.AddFieldCommand.Execute(null);
            // Only the first field gets a Value, so the third field's Value shows it was copied
            // from that field.
            page.Fields[0].Value = "team.name";

            pageViewModel.Fields[0].DuplicateFieldCommand.Execute(null);

            // New fields are numbered "Tab 1" and "Tab 2". The duplicate keeps its source's tab
            // and is appended at the end rather than after its source, and the view model's list
            // grows to three.
            Assert.Equal(new[] { "Tab 1", "Tab 2", "Tab 1" }, page.Fields.Select(x => x.Tab));
            Assert.Equal("team.name", page.Fields[2].Value);
            Assert.Equal(3, pageViewModel.Fields.Count);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RemovePage_AsksThenRemovesAndClearsSelection(bool confirm)
        {
            var folder = AddPageFolder("A", "B");
            var page = folder.Pages[0];
            State.SelectedPage = page;
            // Answer sets what the confirmation dialog returns, so one test covers both the yes
            // and no paths.
            Dialogs.Answer = confirm;

            new RemovePageCommand(page).Execute(null);

            // The message is shown either way. Yes removes the page, clears the selection and
            // counts one save. No leaves the page, the selection and the save count as they were.
            Assert.Equal("Confirm Page removal?  This action cannot be undone.", Dialogs.Messages.Single());
            Assert.Equal(!confirm, folder.Pages.Contains(page));
            Assert.Equal(confirm ? null : page, State.SelectedPage);
            Assert.Equal(confirm ? 1 : 0, Manager.Saves);
        }

        [Fact]
        public void RemoveReport_LinkedFromAPage_WarnsWithItsDependencies()
        {
            var reportFolder = new ReportFolder { Name = "Reports" };
            var report = new Report { Name = "Leaders", Id = "r1" };
            reportFolder.Reports.Add(report);
            Manager.ProjectContainer.ReportFolders.Add(reportFolder);
            // A page in another folder links the report by ReportId "r1", so removing the report
            // finds that page as a dependency.
            AddPageFolder("Leaders Page").Pages[0].LinkedReports.Add(new LinkedReport { ReportId = "r1" });
            Dialogs.Answer = false;

            new RemoveReportCommand(report).Execute(null);

            // The dialog starts with the list of linked objects, and answering no keeps the report
            // in its folder.
            Assert.StartsWith("The following objects are linked to this Report", Dialogs.Messages.Single());
            Assert.Contains(report, reportFolder.Reports);
        }

        [Fact]
        public void ReportFolder_AddsFoldersAndDuplicatesReports()
        {
            var reports = new ReportsViewModel();
            // The report is added straight to the second domain folder but reached through the
            // second folder view model. This only works if the view model's collections follow the
            // domain lists.
            reports.AddReportFolderCommand.Execute(null);
            reports.AddReportFolderCommand.Execute(null);
            var folder = Manager.ProjectContainer.ReportFolders[1];
            folder.Reports.Add(new Report { Name = "Standings", Id = "r1" });

            reports.ReportFolders[1].Reports[0].DuplicateReportCommand.Execute(null);

            Assert.Equal(new[] { "Report Folder 1", "Report Folder 2" }, Manager.ProjectContainer.ReportFolders.Select(x => x.Name));
            Assert.Equal(new[] { "Standings", "Standings" }, folder.Reports.Select(x => x.Name));
            // The duplicate keeps the name, gets an Id other than r1, and becomes the selected
            // report.
            Assert.NotEqual("r1", folder.Reports[1].Id);
            Assert.Same(folder.Reports[1], State.SelectedReport);
        }

        [Fact]
        public void Scripts_AddUserScriptArgumentsAndKeys()
        {
            var scripts = new ScriptsViewModel();
            // The folder is added first so the custom-field script has a place to go; the new
            // script becomes SelectedScript.
            scripts.AddScriptFolderCommand.Execute(null);
            scripts.ScriptFolders[0].AddCustomFieldCommand.Execute(null);
            var script = Manager.ProjectContainer.ScriptFolders[0].Scripts.Single();
            var scriptViewModel = scripts.SelectedScript;

            scriptViewModel.AddScriptArgumentCommand.Execute(null);
            scriptViewModel.AddScriptArgumentCommand.Execute(null);
            scriptViewModel.AddScriptKeyCommand.Execute(null);
            // Duplicating arg1 adds a third argument whose name differs from arg1 and arg2, which
            // the Distinct count checks. The code text is expected to reach script.Code.
            scriptViewModel.ScriptArguments[0].DuplicateScriptArgumentCommand.Execute(null);
            scriptViewModel.Code.Text = "return 1;";

            Assert.Equal(ScriptType.CustomField, script.Type);
            Assert.Same(script, scriptViewModel.Model);
            Assert.Equal(new[] { "arg1", "arg2" }, script.ScriptArguments.Take(2).Select(x => x.Name));
            Assert.Equal(3, script.ScriptArguments.Select(x => x.Name).Distinct().Count());
            Assert.Equal("key1", script.ScriptKeys.Single().Name);
            Assert.Equal("return 1;", script.Code);
        }

        [Fact]
        public void RenameFolder_TrimsAndSaves_BlankNameIsRefused()
        {
            var folder = AddPageFolder();
            var editor = new ProjectEntityNameEditor(folder);

            // A blank name is refused: editing stays on, and the name and save count are
            // untouched. The next SaveEdit trims the padded name, ends editing and counts one
            // save.
            editor.BeginEdit();
            editor.Name = "   ";
            editor.SaveEdit();
            Assert.Equal((true, "Folder", 0), (editor.IsEditing, folder.Name, Manager.Saves));

            editor.Name = "  Graphics ";
            editor.SaveEdit();
            Assert.Equal((false, "Graphics", 1), (editor.IsEditing, folder.Name, Manager.Saves));
        }
    }
}
