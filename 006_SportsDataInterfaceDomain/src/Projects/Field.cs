/*
 * Defines a page field and the per-field overrides of a custom field's script arguments and keys,
 * all stored as XML attributes and elements of the project. Each setter compares first and raises
 * a change notification only on a real change. Members marked DefaultValue are left out of the XML
 * when they hold that default, and the two override collections are written only when they are not
 * empty. The copy constructors duplicate a field together with its overrides.
 */
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Domain.Projects.Enums;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
    /// <summary>
    /// One output tab of a page. Value holds the tag or text, Expression and Script the code of
    /// those field types, and the custom field members the user script and its overrides.
    /// </summary>
    public class Field : ProjectEntity<Field>
    {
        /// <summary>
        /// Tab, Type, Index and CustomFieldId have no DefaultValue, so they are written even at
        /// their initial values.
        /// </summary>
        private string _tab = string.Empty;
        [XmlAttribute("tab")]
        public string Tab
        {
            get { return _tab; }
            // Property names are passed as string literals, so renaming a property needs its
            // literal changed too, or listeners get the old name.
            set { if (_tab != value) { _tab = value; NotifyPropertyChanged("Tab"); } }
        }

        private string _value = string.Empty;
        [XmlAttribute("value")]
        [DefaultValue("")]
        public string Value
        {
            get { return _value; }
            set { if (_value != value) { _value = value; NotifyPropertyChanged("Value"); } }
        }

        /// <summary>
        /// A new field is a Tag field until Type is set.
        /// </summary>
        private FieldType _type = FieldType.Tag;
        [XmlAttribute("type")]
        public FieldType Type
        {
            get { return _type; }
            set { if (_type != value) { _type = value; NotifyPropertyChanged("Type"); } }
        }

        private int _index = 0;
        [XmlAttribute("index")]
        public int Index
        {
            get { return _index; }
            set { if (_index != value) { _index = value; NotifyPropertyChanged("Index"); } }
        }

        private string _customFieldId = string.Empty;
        [XmlAttribute("custom-field-id")]
        public string CustomFieldId
        {
            get { return _customFieldId; }
            set { if (_customFieldId != value) { _customFieldId = value; NotifyPropertyChanged("CustomFieldId"); } }
        }

        /// <summary>
        /// Expression and Script carry DefaultValue(""), so fields that leave them empty write no
        /// attribute for them.
        /// </summary>
        private string _expression = string.Empty;
        [XmlAttribute("expression")]
        [DefaultValue("")]
        public string Expression
        {
            get { return _expression; }
            set { if (_expression != value) { _expression = value; NotifyPropertyChanged("Expression"); } }
        }

        private string _script = string.Empty;
        [XmlAttribute("script")]
        [DefaultValue("")]
        public string Script
        {
            get { return _script; }
            set { if (_script != value) { _script = value; NotifyPropertyChanged("Script"); } }
        }

        /// <summary>
        /// An array field runs ArrayCount times, for indexes ArrayStart, ArrayStart +
        /// ArrayIncrement and so on, in place of Index.
        /// </summary>
        private bool _isArrayEnabled = false;
        [XmlAttribute("is-array-enabled")]
        [DefaultValue(false)]
        public bool IsArrayEnabled
        {
            get { return _isArrayEnabled; }
            set { if (_isArrayEnabled != value) { _isArrayEnabled = value; NotifyPropertyChanged("IsArrayEnabled"); } }
        }

        /// <summary>
        /// Example: ArrayStart 3, ArrayCount 4 and ArrayIncrement 2 give indexes 3, 5, 7 and 9.
        /// </summary>
        private int _arrayStart = 1;
        [XmlAttribute("array-start")]
        [DefaultValue(1)]
        public int ArrayStart
        {
            get { return _arrayStart; }
            set { if (_arrayStart != value) { _arrayStart = value; NotifyPropertyChanged("ArrayStart"); } }
        }

        private int _arrayCount = 1;
        [XmlAttribute("array-count")]
        [DefaultValue(1)]
        public int ArrayCount
        {
            get { return _arrayCount; }
            set { if (_arrayCount != value) { _arrayCount = value; NotifyPropertyChanged("ArrayCount"); } }
        }

        private int _arrayIncrement = 1;
        [XmlAttribute("array-increment")]
        [DefaultValue(1)]
        public int ArrayIncrement
        {
            get { return _arrayIncrement; }
            set { if (_arrayIncrement != value) { _arrayIncrement = value; NotifyPropertyChanged("ArrayIncrement"); } }
        }

        public CustomFieldArgumentCollection CustomFieldArguments { get; } = new CustomFieldArgumentCollection();

        public CustomFieldKeyCollection CustomFieldKeys { get; } = new CustomFieldKeyCollection();

        /// <summary>
        /// XmlSerializer calls these two methods, so a field with no overrides writes no empty
        /// collection elements.
        /// </summary>
        public bool ShouldSerializeCustomFieldArguments() => CustomFieldArguments.Count > 0;

        public bool ShouldSerializeCustomFieldKeys() => CustomFieldKeys.Count > 0;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create fields on load.
        /// </summary>
        public Field() { }

        /// <summary>
        /// Copy with a new Id; the overrides keep their Ids, which name the script argument or key
        /// they override.
        /// </summary>
        public Field(Field field)
           : base(field)
        {
            // The values go through the setters, so each copied value raises its change
            // notification on the new instance.
            Tab = field.Tab;
            Value = field.Value;
            Type = field.Type;
            Index = field.Index;
            CustomFieldId = field.CustomFieldId;
            Expression = field.Expression;
            Script = field.Script;
            IsArrayEnabled = field.IsArrayEnabled;
            ArrayStart = field.ArrayStart;
            ArrayCount = field.ArrayCount;
            ArrayIncrement = field.ArrayIncrement;

            // Each override is copied into a new instance, so the copy shares no entries with the
            // source and editing one field's override leaves the other's alone.
            foreach (var a in field.CustomFieldArguments)
                CustomFieldArguments.Add(new CustomFieldArgument(a));

            foreach (var k in field.CustomFieldKeys)
                CustomFieldKeys.Add(new CustomFieldKey(k));
        }
    }

    /// <summary>
    /// A field's own value for one script argument; Id is the script argument's Id.
    /// </summary>
    public class CustomFieldArgument : ProjectEntity<CustomFieldArgument>
    {
        /// <summary>
        /// An override starts out as a tag with an empty Value.
        /// </summary>
        private bool _isTag = true;
        [XmlAttribute("is-tag")]
        public bool IsTag
        {
            get { return _isTag; }
            set { if (_isTag != value) { _isTag = value; NotifyPropertyChanged("IsTag"); } }
        }

        private string _value = string.Empty;
        [XmlAttribute("value")]
        public string Value
        {
            get { return _value; }
            set { if (_value != value) { _value = value; NotifyPropertyChanged("Value"); } }
        }

        public CustomFieldArgument() { }

        public CustomFieldArgument(CustomFieldArgument argument)
           : base(argument)
        {
            // The base copy gives a new Id, as it does for Field; restoring it here keeps the
            // override tied to its script argument.
            Id = argument.Id;
            IsTag = argument.IsTag;
            Value = argument.Value;
        }
    }

    /// <summary>
    /// A field's own value for one script key; Id is the script key's Id.
    /// </summary>
    public class CustomFieldKey : ProjectEntity<CustomFieldKey>
    {
        private string _value = string.Empty;
        [XmlAttribute("value")]
        public string Value
        {
            get { return _value; }
            set { if (_value != value) { _value = value; NotifyPropertyChanged("Value"); } }
        }

        public CustomFieldKey() { }

        public CustomFieldKey(CustomFieldKey key)
           : base(key)
        {
            // As for arguments, the copied Id keeps this override tied to its script key.
            Id = key.Id;
            Value = key.Value;
        }
    }
}
