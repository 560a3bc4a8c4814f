// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.TextEditor: a plain text box that edits a bound TextDocument.
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : TextBox
    {
        /// <summary>
        /// Document starts null in this stub, so typed text goes nowhere until a document is bound,
        /// whereas AvalonEdit's TextEditor starts with an empty TextDocument of its own.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(nameof(Document),
            typeof(TextDocument), typeof(TextEditor), new PropertyMetadata(null, DocumentChanged));

        private bool _updating;

        public TextEditor()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            TextChanged += (s, e) =>
            {
                if (!_updating && Document != null)
                    Document.Text = Text;
            };
        }

        public TextDocument Document
        {
            get => (TextDocument)GetValue(DocumentProperty);
            set => SetValue(DocumentProperty, value);
        }

        private static void DocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editor = (TextEditor)d;
            if (e.OldValue is TextDocument oldDocument)
                oldDocument.TextChanged -= editor.Document_TextChanged;
            if (e.NewValue is TextDocument newDocument)
                newDocument.TextChanged += editor.Document_TextChanged;
            editor.ShowDocument();
        }

        private void Document_TextChanged(object sender, System.EventArgs e) => ShowDocument();

        private void ShowDocument()
        {
            string text = Document?.Text ?? string.Empty;
            if (Text == text)
                return;
            _updating = true;
            Text = text;
            _updating = false;
        }
    }
}
