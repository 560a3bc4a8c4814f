using System;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Represents a registered user element type for a page service.
    /// </summary>
    public class UserElementTypeDef
    {
        /// <summary>
        /// The unique name of the UserElement.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Header text associated with the editor view.
        /// </summary>
        public String Header { get; set; }

        /// <summary>
        /// The friendly display label (i.e. "Scoreboard").
        /// </summary>
        public String Label { get; set; }

        /// <summary>
        /// The user element property type.
        /// </summary>
        public Type PropertiesType { get; set; }

        /// <summary>
        /// The user element state type.
        /// </summary>
        public Type StateType { get; set; }

        /// <summary>
        /// View representation of the the user element.
        /// </summary>
        public Type ViewType { get; set; }

        /// <summary>
        /// Editor representation of the user element.
        /// </summary>
        public Type EditorType { get; set; }

        /// <summary>
        /// Indicates if the element is preset friendly.
        /// </summary>
        public Boolean IsPresetFriendly { get; set; }

        /// <summary>
        /// Optional tokenizer type to use when parsing a report document.
        /// </summary>
        public Type TokenizerType { get; set; } = null;
    }
}
