// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Document.TextDocument: the text of an editor, with its change event.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private string _text = string.Empty;

        public TextDocument()
        {
        }

        /// <summary>
        /// Setting the same text raises nothing; null is stored as the empty string.
        /// </summary>
        public string Text
        {
            get => _text;
            set
            {
                value ??= string.Empty;
                if (_text != value)
                {
                    _text = value;
                    TextChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler TextChanged;
    }
}
