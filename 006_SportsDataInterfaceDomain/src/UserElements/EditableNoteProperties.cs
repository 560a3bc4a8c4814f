/*
 * Holds the settings of an editable-note user element, namely its label, default text and default
 * enable mode, as XML-serializable properties that report changes. Each setter raises
 * PropertyChanged only when the value really differs. Sync copies all three from another instance
 * of this type, which lets the base Duplicate produce a full copy.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.UserElements
{
    [XmlType("Domain.UserElements.EditableNoteProperties")]
    public class EditableNoteProperties : UserElementProperties
    {
        #region Fields

        /// <summary>
        /// These start values match the DefaultValue attributes below, which XmlSerializer uses to
        /// leave values at their defaults out of the output.
        /// </summary>
        string _label = "Note";
        string _defaultText = string.Empty;
        DefaultIsEnabled _defaultIsEnabled = DefaultIsEnabled.Enabled;

        #endregion

        #region Properties

        [XmlAttribute("label")]
        [DefaultValue("Note")]
        public string Label
        {
            get { return this._label; }
            set
            {
                if (_label != value)
                {
                    _label = value;
                    this.NotifyPropertyChanged("Label");
                }
            }
        }

        /// <summary>
        /// Serialized as the element's inner text rather than as an attribute.
        /// </summary>
        [XmlText]
        [DefaultValue("")]
        public string DefaultText
        {
            get { return this._defaultText; }
            set
            {
                if (_defaultText != value)
                {
                    _defaultText = value;
                    this.NotifyPropertyChanged("DefaultText");
                }
            }
        }

        /// <summary>
        /// Read by EditableNoteState.ValidateProperties: Required forces the note on, while Enabled
        /// and Disabled only set the first value of the flag.
        /// </summary>
        [XmlAttribute("default-is-enabled")]
        [DefaultValue(DefaultIsEnabled.Enabled)]
        public DefaultIsEnabled DefaultIsEnabled
        {
            get { return this._defaultIsEnabled; }
            set
            {
                if (_defaultIsEnabled != value)
                {
                    _defaultIsEnabled = value;
                    this.NotifyPropertyChanged("DefaultIsEnabled");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Syncs the specified properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void Sync(UserElementProperties properties)
        {
            base.Sync(properties);

            // A source of another type is ignored after the base sync, so these values stay
            // unchanged.
            var src = properties as EditableNoteProperties;
            if (src != null)
            {
                this.Label = src.Label;
                this.DefaultText = src.DefaultText;
                this.DefaultIsEnabled = src.DefaultIsEnabled;
            }
        }

        #endregion
    }
}
