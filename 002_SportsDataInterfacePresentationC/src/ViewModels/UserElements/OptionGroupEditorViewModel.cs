/*
 * Editor for an option group that lets the user edit its items as plain text, one item per line.
 * The constructor writes each item as its label, followed by "|||" and the value when the value is
 * not empty. Save parses that text back into the properties copy, replacing all its items, and
 * then runs the shared Save to commit the name and properties.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using System;
using System.IO;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public class OptionGroupEditorViewModel : BaseUserElementEditorViewModel<OptionGroupProperties>
    {
        private string _itemsText = string.Empty;
        public OptionGroupEditorViewModel(UserElement userElement) : base(userElement)
        {
            foreach (var item in Properties.Items)
            {
                string line = item.Label;
                if (!string.IsNullOrEmpty(item.Value))
                    line += "|||" + item.Value;
                // Every line ends with "\n": items (Home, "h") and (Away, "") give
                // "Home|||h\nAway\n".
                _itemsText += line + "\n";
            }
        }

        public string ItemsText
        {
            get => _itemsText;
            set
            {
                if (_itemsText != value)
                {
                    _itemsText = value;
                    NotifyPropertyChanged(nameof(ItemsText));
                }
            }
        }

        public override void Save()
        {
            // Items are rebuilt from the text alone, so any item missing from the text is dropped.
            Properties.Items.Clear();
            using (StringReader reader = new StringReader(ItemsText))
            {
                string line = reader.ReadLine();
                while (line != null)
                {
                    // Lines are trimmed and blank lines skipped, so empty lines add no items and
                    // labels lose surrounding spaces.
                    line = line.Trim();
                    if(!string.IsNullOrEmpty(line))
                    {
                        // Only the first two parts are used: "A|||b|||c" gives label A and value
                        // b, and a line without "|||" gets an empty value.
                        string[] split = line.Split(new[] { "|||" }, StringSplitOptions.None);
                        OptionGroupItem item = new OptionGroupItem()
                        {
                            Label = split[0],
                            Value = split.Length > 1 ? split[1] : string.Empty
                        };
                        Properties.Items.Add(item);
                    }
                    line = reader.ReadLine();
                }
            }
            // The shared Save runs last, so the element syncs from a copy that already holds the
            // new items.
            base.Save();
        }
    }
}
