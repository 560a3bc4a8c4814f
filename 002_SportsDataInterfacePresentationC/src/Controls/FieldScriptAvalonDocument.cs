using ICSharpCode.AvalonEdit.Document;

namespace SportsDataInterface.Presentation.Common.Controls
{
    /// <summary>
    /// Document of a field's expression or script. Scripts read tags through the "$" object, so an
    /// inserted tag is appended as $["tag"].
    /// </summary>
    public class FieldScriptAvalonDocument : TextDocument
    {
        public void InsertTag(string tag)
        {
            Text += "$[\"" + tag + "\"]";
        }
    }
}
