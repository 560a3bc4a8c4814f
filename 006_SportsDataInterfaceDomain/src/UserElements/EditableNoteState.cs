/*
 * Tracks the live text and enabled flag of an editable note. Both fields start null to mean not
 * yet set, and the getters turn that into empty text and false. ValidateProperties fills them from
 * the element's EditableNoteProperties defaults, and EditableNoteTokenizer reads this state to
 * produce its tokens.
 */
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.UserElements
{
    public class EditableNoteState : UserElementState
    {
        #region Fields

        /// <summary>
        /// Null marks a value that has never been set, so ValidateProperties can tell a missing
        /// value from a user value; the getters hide the null.
        /// </summary>
        string _text = null;
        bool? _isEnabled = null;

        #endregion

        #region Constructor

        public EditableNoteState(IPageService pageService, UserElement userElement)
            : base(pageService, userElement)
        {
        }

        #endregion

        #region Properties

        public string Text
        {
            get { return this._text ?? string.Empty; }
            set
            {
                if (this._text != value)
                {
                    this._text = value;
                    this.NotifyPropertyChanged("Text");
                }
            }
        }

        public bool IsEnabled
        {
            get { return this._isEnabled ?? false; }
            set
            {
                if (this._isEnabled != value)
                {
                    this._isEnabled = value;
                    this.NotifyPropertyChanged("IsEnabled");
                }
            }
        }

        #endregion

        #region Methods

        public override void ValidateProperties()
        {
            base.ValidateProperties();

            var properties = this.UserElement?.Properties as EditableNoteProperties;
            if (properties != null)
            {
                // Required overrides whatever the user chose and sets the flag to true on every
                // validation.
                if (properties.DefaultIsEnabled == DefaultIsEnabled.Required)
                {
                    this.IsEnabled = true;
                }
                else if (!this._isEnabled.HasValue)
                {
                    // Only an unset flag takes the default. Any enum value other than these two
                    // leaves the flag unset, so the getter still reports false.
                    switch (properties.DefaultIsEnabled)
                    {
                        case DefaultIsEnabled.Enabled: this.IsEnabled = true; break;
                        case DefaultIsEnabled.Disabled: this.IsEnabled = false; break;
                    }
                }

                // Checks the field rather than the getter, so text set on purpose to empty is
                // kept, while text never set takes DefaultText.
                if (this._text == null)
                {
                    this.Text = properties.DefaultText;
                }
            }
        }

        #endregion
    }
}
