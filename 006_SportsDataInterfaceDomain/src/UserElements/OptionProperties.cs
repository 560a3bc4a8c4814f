/*
 * Defines the settings of an on/off option user element: a label, a display text, the strings
 * emitted when on and when off, and whether the option starts on. Each is an XML attribute that
 * reports changes, raised only when the value differs. OptionTokenizer picks ValueTrue or
 * ValueFalse from these according to the state's flag, and OptionState reads DefaultIsEnabled
 * while its own flag is unset. Sync copies all five from another OptionProperties.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.UserElements
{
    [XmlType("Domain.UserElements.OptionProperties")]
    public class OptionProperties : UserElementProperties
    {
        #region Fields

        /// <summary>
        /// These start values match the DefaultValue attributes, so a new instance serializes
        /// without writing any of these attributes.
        /// </summary>
        string _label = "Option";
        string _text = "Enabled";
        string _valueTrue = "1";
        string _valueFalse = "0";
        bool _defaultIsEnabled = true;

        #endregion

        #region Properties

        [XmlAttribute("label")]
        [DefaultValue("Option")]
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

        [XmlAttribute("text")]
        [DefaultValue("Enabled")]
        public string Text
        {
            get { return this._text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    this.NotifyPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// The string OptionTokenizer emits as "value" while the option is on; it defaults to "1".
        /// </summary>
        [XmlAttribute("value-true")]
        [DefaultValue("1")]
        public string ValueTrue
        {
            get { return this._valueTrue; }
            set
            {
                if (_valueTrue != value)
                {
                    _valueTrue = value;
                    this.NotifyPropertyChanged("ValueTrue");
                }
            }
        }

        /// <summary>
        /// Emitted as "value" while the option is off or when no state exists; it defaults to "0".
        /// </summary>
        [XmlAttribute("value-false")]
        [DefaultValue("0")]
        public string ValueFalse
        {
            get { return this._valueFalse; }
            set
            {
                if (_valueFalse != value)
                {
                    _valueFalse = value;
                    this.NotifyPropertyChanged("ValueFalse");
                }
            }
        }


        /// <summary>
        /// Only a starting value: OptionState applies it while its own flag is unset, so changing
        /// it later does not alter an option that has already been set.
        /// </summary>
        [XmlAttribute("default-is-enabled")]
        [DefaultValue(true)]
        public bool DefaultIsEnabled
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

            // Any other type is skipped, and the current values are kept.
            var src = properties as OptionProperties;
            if (src != null)
            {
                this.Label = src.Label;
                this.Text = src.Text;
                this.DefaultIsEnabled = src.DefaultIsEnabled;
                this.ValueTrue = src.ValueTrue;
                this.ValueFalse = src.ValueFalse;
            }
        }

        #endregion
    }
}
