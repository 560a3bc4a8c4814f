/*
 * Checks two dialog view models against the project model. The custom-field arguments dialog saves
 * only arguments taken off their defaults and leaves existing key values alone. The
 * field-properties dialog copies its array settings into the Field only on Save, and Cancel leaves
 * the Field untouched. The first test registers its script in Manager's ProjectContainer before
 * building the dialog, which looks the script up by the field's CustomFieldId.
 */
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.ViewModels.CustomFields;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using Xunit;

namespace SportsDataInterface.Tests.Common
{
    [Collection("Common")]
    public class DialogViewModelTests : CommonTestBase
    {
        [Fact]
        public void EditCustomFieldArguments_SavesOnlyOverriddenValues()
        {
            var script = new Script { Name = "Format", Id = "s1", Type = ScriptType.CustomField };
            script.ScriptArguments.Add(new ScriptArgument { Id = "a1", Name = "width", DefaultValue = "10" });
            script.ScriptArguments.Add(new ScriptArgument { Id = "a2", Name = "pad", DefaultValue = " " });
            script.ScriptKeys.Add(new ScriptKey { Id = "k1", Name = "team", DefaultValue = "home" });
            var folder = new ScriptFolder { Name = "Scripts" };
            folder.Scripts.Add(script);
            // The dialog finds the script through this folder by the field's CustomFieldId s1, so
            // the folder must be added before the dialog is built.
            Manager.ProjectContainer.ScriptFolders.Add(folder);
            var field = new Field { Type = FieldType.CustomField, CustomFieldId = "s1" };
            // An existing key value. Save must keep it as away rather than reset it to the
            // script's default, home.
            field.CustomFieldKeys.Add(new CustomFieldKey { Id = "k1", Value = "away" });

            var dialog = new EditCustomFieldArgumentsViewModel(field);
            var width = dialog.Arguments.First();
            // Only width is taken off its default; pad keeps UseDefault, so it is left out of the
            // saved arguments.
            width.UseDefault = false;
            width.CustomFieldArgument.Value = "12";
            dialog.SaveCommand.Execute(null);

            Assert.Equal(("a1", "12"), (field.CustomFieldArguments.Single().Id, field.CustomFieldArguments.Single().Value));
            Assert.Equal("away", field.CustomFieldKeys.Single().Value);
            Assert.True(dialog.DialogResult);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FieldProperties_WriteBackOnlyOnSave(bool save)
        {
            var field = new Field { ArrayStart = 1, ArrayCount = 1, ArrayIncrement = 1 };
            // The initializer changes only the dialog's copies; the field keeps 1, 1, 1 until
            // Save.
            var dialog = new FieldPropertiesViewModel(field) { IsArrayEnabled = true, ArrayStart = 2, ArrayCount = 3, ArrayIncrement = 4 };

            (save ? dialog.SaveCommand : dialog.CancelCommand).Execute(null);

            // Cancel leaves every field value unchanged, IsArrayEnabled included.
            Assert.Equal(save ? (true, 2, 3, 4) : (false, 1, 1, 1), (field.IsArrayEnabled, field.ArrayStart, field.ArrayCount, field.ArrayIncrement));
            Assert.Equal(save, dialog.DialogResult);
        }
    }
}
