/*
 * Keeps one Field model in step with the editors and commands that a field row in the page setup
 * view binds to. Edits in the Value and Expression documents are written straight into the model.
 * Model property changes flow back into those documents, into a one-line preview of the script,
 * into the resolved custom field script and into the array range description. The model event and
 * both document events are subscribed in the constructor and removed in PerformRelease, so
 * PerformRelease has to run before the view model is dropped or the model keeps a reference to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Controls;
using SportsDataInterface.Presentation.Common.Interaction;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class FieldViewModel : ProjectEntityViewModel<Field>, IDraggable
    {
        public FieldTagAvalonDocument Value { get; } = new FieldTagAvalonDocument();

        public FieldScriptAvalonDocument Expression { get; } = new FieldScriptAvalonDocument();

        public TextDocument Script { get; } = new TextDocument();

        private bool _hasValidCustomField = false;

        private Script _customField = null;

        public FieldViewModel(Field model)
            : base(model)
        {
            RemoveFieldCommand = new RemoveFieldCommand(model);
            // The factory lambda runs when the command executes, so the duplicate copies the field
            // as it is at that moment, not as it was when this view model was built.
            DuplicateFieldCommand = new AddFieldCommand(model.Container, () => new Field(model));
            MoveFieldCommand = new MoveFieldCommand(model);
            EditScriptCommand = new EditScriptCommand(model);
            SelectCustomFieldCommand = new SelectCustomFieldCommand(model);
            EditPropertiesCommand = new EditFieldPropertiesCommand(model);
            EditCustomFieldArgumentsCommand = new EditCustomFieldArgumentsCommand(model);
            // BrowseTags and CanBrowseTags are handed to the command as callbacks, so it is
            // enabled only for field types that have a document to insert into.
            BrowseTagsCommand = new BrowseTagsCommand(model, BrowseTags, CanBrowseTags);
            UserScriptDescription = new UserScriptDescriptionViewModel(this);

            // Text is assigned before TextChanged is subscribed, so loading the model's value does
            // not write it straight back into the model.
            Value.Text = model.Value;
            Value.TextChanged += Value_TextChanged;

            Expression.Text = model.Expression;
            Expression.TextChanged += Expression_TextChanged;

            // Script has no change handler and is display-only: it shows the model's script
            // flattened to one line, and nothing typed into it reaches the model.
            Script.Text = TextToLine(model.Script);

            Model.PropertyChanged += Model_PropertyChanged;

            // Resolves the custom field once at construction. After that, only CustomFieldId or
            // Type changes trigger it again.
            UpdateCustomField();
        }

        private void Value_TextChanged(object sender, EventArgs e)
        {
            Model.Value = Value.Text;
        }

        private void Expression_TextChanged(object sender, EventArgs e)
        {
            Model.Expression = Expression.Text;
        }

        /// <summary>
        /// Setting Value.Text or Expression.Text here raises their TextChanged handlers, which
        /// assign the same text back to the model.
        /// </summary>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Model.CustomFieldId):
                case nameof(Model.Type):
                    UpdateCustomField();
                    break;

                case nameof(Model.Script):
                    Script.Text = TextToLine(Model.Script);
                    break;

                case nameof(Model.Value):
                    Value.Text = Model.Value;
                    break;

                case nameof(Model.Expression):
                    Expression.Text = Model.Expression;
                    break;

                // All four array settings feed IndexArrayDescription, so a change to any of them
                // re-announces that one property.
                case nameof(Model.IsArrayEnabled):
                case nameof(Model.ArrayCount):
                case nameof(Model.ArrayStart):
                case nameof(Model.ArrayIncrement):
                    NotifyPropertyChanged(nameof(IndexArrayDescription));
                    break;
            }
        }

        /// <summary>
        /// Trims each line, drops blank lines and joins the rest with two spaces, so " a = 1\n\n  b
        /// = 2 " becomes "a = 1  b = 2". StringReader throws ArgumentNullException on null text, so
        /// the model's Script must not be null here.
        /// </summary>
        private string TextToLine(string text)
        {
            using (StringReader stringReader = new StringReader(text))
            {
                List<string> lines = new List<string>();

                string line = stringReader.ReadLine();

                while (line != null)
                {
                    line = line.Trim();

                    if (!String.IsNullOrEmpty(line))
                    {
                        lines.Add(line);
                    }

                    line = stringReader.ReadLine();
                }

                return String.Join("  ", lines);
            }
        }

        /// <summary>
        /// The tag goes into whichever document matches the field type. For any other type it is
        /// ignored, which matches CanBrowseTags disabling the command.
        /// </summary>
        private void BrowseTags(string tag)
        {
            switch (Model.Type)
            {
                case FieldType.Tag:
                    Value.InsertTag(tag);
                    break;

                case FieldType.Expression:
                    Expression.InsertTag(tag);
                    break;
            }
        }

        private bool CanBrowseTags()
        {
            switch (Model.Type)
            {
                case FieldType.Tag:
                case FieldType.Expression:
                    return true;

                default:
                    return false;
            }
        }

        public UserScriptDescriptionViewModel UserScriptDescription { get; }

        public string IndexArrayDescription
        {
            get
            {
                // This is the last index of an arithmetic run. For example, Start 1, Count 3 and
                // Increment 2 give 1 + 2 * 2 = 5, so the result is "1..5". With Count 0 the result
                // is "1..-1".
                int last = Model.ArrayStart + ((Model.ArrayCount - 1) * Model.ArrayIncrement);
                return String.Format("{0}..{1}", Model.ArrayStart, last);
            }
        }

        public bool HasValidCustomField
        {
            get { return _hasValidCustomField; }
            private set
            {
                if (_hasValidCustomField != value)
                {
                    _hasValidCustomField = value;
                    NotifyPropertyChanged(nameof(HasValidCustomField));
                }
            }
        }

        public Script CustomField
        {
            get { return _customField; }
            private set
            {
                if (_customField != value)
                {
                    _customField = value;
                    NotifyPropertyChanged(nameof(CustomField));
                }
            }
        }

        /// <summary>
        /// Looks up the script by Id across every script folder of the project container, and the
        /// first match wins. The result is null when the type is not CustomField, when the Id is
        /// null or empty, or when no script matches. HasValidCustomField is then derived from that
        /// result, so the two always agree.
        /// </summary>
        private void UpdateCustomField()
        {
            if (Model.Type != FieldType.CustomField || String.IsNullOrEmpty(Model.CustomFieldId))
            {
                CustomField = null;
            }
            else
            {
                CustomField = ProjectContainer.ScriptFolders.SelectMany(x => x.Scripts).FirstOrDefault(x => x.Id == Model.CustomFieldId);
            }

            HasValidCustomField = CustomField != null;
        }

        /// <summary>
        /// Undoes the constructor's subscriptions. Script has no handler, so there is nothing to
        /// remove for it.
        /// </summary>
        protected override void PerformRelease()
        {
            UserScriptDescription.Release();

            Model.PropertyChanged -= Model_PropertyChanged;

            Expression.TextChanged -= Expression_TextChanged;
            Value.TextChanged -= Value_TextChanged;

            base.PerformRelease();
        }

        private bool _isDragging = false;
        public bool IsDragging
        {
            get { return _isDragging; }
            set
            {
                if (_isDragging != value)
                {
                    _isDragging = value;
                    NotifyPropertyChanged(nameof(IsDragging));
                }
            }
        }

        public string ToolTip
        {
            // The tooltip is built from the model's Tab value.
            get { return "Field: " + Model.Tab; }
        }

        public ICommand RemoveFieldCommand { get; }
        public ICommand DuplicateFieldCommand { get; }
        public ICommand MoveFieldCommand { get; }
        public ICommand EditScriptCommand { get; }
        public ICommand SelectCustomFieldCommand { get; }
        public ICommand EditPropertiesCommand { get; }
        public ICommand EditCustomFieldArgumentsCommand { get; }
        public ICommand BrowseTagsCommand { get; }
    }
}
