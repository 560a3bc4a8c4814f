/*
 * Represents a named script key with a default value, both stored as XML attributes. The copy
 * constructor carries both over, and change notifications fire only for values that differ.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
	public class ScriptKey : ProjectEntity<ScriptKey>, INamedProjectEntity
	{
		private string _name = string.Empty;
		private string _defaultValue = string.Empty;

		public ScriptKey()
		{
		}

		public ScriptKey(ScriptKey key) : base(key)
		{
			Name = key.Name;
			DefaultValue = key.DefaultValue;
		}

		#region Properties
		
		[XmlAttribute("name")]
		public string Name
		{
			get => _name;
			set
			{
				if (_name != value)
				{
					_name = value;
					NotifyPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// An empty default value is omitted from the XML and reads back as empty from the field
		/// initializer.
		/// </summary>
		[XmlAttribute("default-value"), DefaultValue("")]
		public string DefaultValue
		{
			get => _defaultValue;
			set
			{
				if (_defaultValue != value)
				{
					_defaultValue = value;
					NotifyPropertyChanged("DefaultValue");
				}
			}
		}
		
		#endregion
	}
}
