/*
 * Exposes a user element's editable-note state as two tokens: the note text, or empty, and the
 * enabled flag as "1" or "0".
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.UserElements;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Tokens
{
    public class EditableNoteTokenizer : BaseTokenizer
    {
        public EditableNoteTokenizer(UserElement userElement)
        {
            // A null element, or a state of another type, leaves State null, so Text gives empty
            // and Enabled gives "0".
            this.State = userElement?.State as EditableNoteState;
        }

        public EditableNoteState State { get; }

        [TokenValue("text")]
        public string Text { get { return this.State?.Text ?? string.Empty; } }

        [TokenValue("enabled")]
        public string Enabled { get { return this.State?.IsEnabled == true ? "1" : "0"; } }
    }
}
