/*
 * Defines the settings of an option-group user element: a label, a display style, and an ordered
 * list of items that each have a value and a label. Label and Style report changes, and the Items
 * list is fixed as a reference but edited in place. Sync copies the label and style and rebuilds
 * the list with new items, so the copy shares no item objects with its source.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.UserElements
{
    [XmlType("Domain.UserElements.OptionGroupProperties")]
    public class OptionGroupProperties : UserElementProperties
    {
        #region Fields

        string _label = "Option";
        OptionGroupStyle _style = OptionGroupStyle.Buttons;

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

        [XmlAttribute("style")]
        [DefaultValue(OptionGroupStyle.Buttons)]
        public OptionGroupStyle Style
        {
            get { return this._style; }
            set
            {
                if (_style != value)
                {
                    _style = value;
                    this.NotifyPropertyChanged("Style");
                }
            }
        }

        /// <summary>
        /// There is no setter, so the list exists from construction and XmlSerializer fills it by
        /// adding to it. Changes to the list raise no PropertyChanged.
        /// </summary>
        public List<OptionGroupItem> Items { get; } = new List<OptionGroupItem>();

        #endregion

        #region Methods

        /// <summary>
        /// Syncs the specified properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void Sync(UserElementProperties properties)
        {
            base.Sync(properties);

            var src = properties as OptionGroupProperties;
            if (src != null)
            {
                this.Label = src.Label;
                this.Style = src.Style;

                // Clearing before copying keeps the list equal to the source instead of appending
                // to it.
                this.Items.Clear();
                foreach (var item in src.Items)
                {
                    // New item objects are created, so later edits on one side do not reach the
                    // other.
                    this.Items.Add(new OptionGroupItem { Label = item.Label, Value = item.Value });
                }
            }
        }

        #endregion
    }

    public class OptionGroupItem
    {
        #region Properties

        /// <summary>
        /// Value has no initializer and starts null, while Label starts empty. DefaultValue("")
        /// means an empty value is left out when serialized.
        /// </summary>
        [XmlAttribute("value")]
        [DefaultValue("")]
        public string Value { get; set; }

        [XmlAttribute("label")]
        [DefaultValue("")]
        public string Label { get; set; } = string.Empty;

        #endregion
    }
}
