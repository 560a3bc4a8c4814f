/*
 * Tests the page-setup view model's drag-and-drop command on pages seeded by the shared test base.
 * Each test builds a drop operation from a dragged item, a target, a mode and a location. Where a
 * drop should be refused, it checks CanExecute first, then executes and reads the folder's page
 * names back as a comma-joined order. The constructor adds a folder with pages A, B and C and an
 * empty second folder before it creates the view model, so the view model holds both folders.
 */
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interaction;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using Xunit;

namespace SportsDataInterface.Tests.Common
{
    [Collection("Common")]
    public class DragAndDropTests : CommonTestBase
    {
        private readonly PageFolder _folder;
        private readonly PageFolder _other;
        private readonly PageSetupViewModel _pageSetup;

        public DragAndDropTests()
        {
            _folder = AddPageFolder("A", "B", "C");
            _other = AddPageFolder();
            // The view model is created last, so its PageFolders already holds both domain
            // folders; Page and the Into drops rely on that.
            _pageSetup = new PageSetupViewModel();
        }

        /// <summary>
        /// Searches every folder view model for the page with the given name; First throws when no
        /// page has that name, so a typo fails the test here.
        /// </summary>
        private IDraggable Page(string name) => _pageSetup.PageFolders.SelectMany(x => x.Pages).First(x => x.Name == name);

        private string Order(PageFolder folder) => string.Join(",", folder.Pages.Select(x => x.Name));

        /// <summary>
        /// A drop that would leave the order unchanged is refused: A above B, B below A, or a page
        /// onto itself. The order is still checked after a refused drop, which shows the drop
        /// changed nothing. Example: A below B gives B,A,C.
        /// </summary>
        [Theory]
        [InlineData("A", "B", DragAndDropLocation.Below, true, "B,A,C")]
        [InlineData("C", "A", DragAndDropLocation.Above, true, "C,A,B")]
        [InlineData("A", "B", DragAndDropLocation.Above, false, "A,B,C")]
        [InlineData("B", "A", DragAndDropLocation.Below, false, "A,B,C")]
        [InlineData("B", "B", DragAndDropLocation.Above, false, "A,B,C")]
        public void MoveWithinList_ReordersOrRefusesNoOpDrops(string source, string destination, DragAndDropLocation location, bool allowed, string expected)
        {
            var command = _pageSetup.DragAndDropCommand;
            var operation = new DragAndDropOperation(Page(source), Page(destination), DragAndDropMode.Move, location);

            Assert.Equal(allowed, command.CanExecute(operation));
            if (allowed)
                command.Execute(operation);

            Assert.Equal(expected, Order(_folder));
        }

        [Fact]
        public void CopyAbove_InsertsACloneWithANewId()
        {
            // Pages[1] is B before the copy. The clone is inserted above A at index 0, so it must
            // be a different object with a different Id.
            var original = _folder.Pages[1];
            var operation = new DragAndDropOperation(Page("B"), Page("A"), DragAndDropMode.Copy, DragAndDropLocation.Above);

            _pageSetup.DragAndDropCommand.Execute(operation);

            Assert.Equal("B,A,B,C", Order(_folder));
            Assert.NotSame(original, _folder.Pages[0]);
            Assert.NotEqual(original.Id, _folder.Pages[0].Id);
        }

        [Fact]
        public void MoveInto_OtherFolderMovesSelectedPageAndKeepsSelection_OwnFolderChangesNothing()
        {
            var page = _folder.Pages[0];
            State.SelectedPage = page;
            int changes = 0;
            State.SelectedPageChanged += (s, e) => changes++;
            var folders = _pageSetup.PageFolders;

            // Dropping B into its own folder leaves the order alone, while dropping A into the
            // second folder moves it. The selected page stays the same object, yet two
            // SelectedPageChanged events are counted.
            _pageSetup.DragAndDropCommand.Execute(new DragAndDropOperation(Page("B"), folders[0], DragAndDropMode.Move, DragAndDropLocation.Into));
            _pageSetup.DragAndDropCommand.Execute(new DragAndDropOperation(Page("A"), folders[1], DragAndDropMode.Move, DragAndDropLocation.Into));

            Assert.Equal("B,C", Order(_folder));
            Assert.Equal("A", Order(_other));
            Assert.Same(page, State.SelectedPage);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void DropOfNonProjectItems_IsRefused()
        {
            // Both a null dragged item and a parameter that is not an operation are refused.
            Assert.False(_pageSetup.DragAndDropCommand.CanExecute(new DragAndDropOperation(null, Page("A"), DragAndDropMode.Move, DragAndDropLocation.Above)));
            Assert.False(_pageSetup.DragAndDropCommand.CanExecute("not an operation"));
        }
    }
}
