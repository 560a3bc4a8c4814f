using ICSharpCode.AvalonEdit.Document;

namespace SportsDataInterface.Presentation.Common.Controls
{
    /// <summary>
    /// Document of a tag field's value. A tag value is a list of tags separated by spaces, so an
    /// inserted tag is appended after a space.
    /// </summary>
    public class FieldTagAvalonDocument : TextDocument
    {
        public void InsertTag(string tag)
        {
            Text = string.IsNullOrEmpty(Text) ? tag : Text + " " + tag;
        }
    }
}
