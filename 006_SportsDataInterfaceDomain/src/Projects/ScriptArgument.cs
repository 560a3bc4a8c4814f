/*
 * Describes one named argument of a script: its value type, whether it is a tag, and a default
 * value, each stored as an XML attribute. The copy constructor sets all four values through the
 * setters, so the new instance raises change notifications while it is being built.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Domain.Projects
{
	public class ScriptArgument : ProjectEntity<ScriptArgument>, INamedProjectEntity
	{
		private string _name = string.Empty;
		private ScriptArgumentType _type = ScriptArgumentType.String;
		/// <summary>
		/// A new argument counts as a tag unless told otherwise. The matching DefaultValue(true)
		/// keeps true out of the XML, so a missing is-tag attribute reads back as true.
		/// </summary>
		private bool _isTag = true;
		private string _defaultValue = string.Empty;

		public ScriptArgument()
		{
		}

		public ScriptArgument(ScriptArgument scriptArgument) : base(scriptArgument)
		{
			Name = scriptArgument.Name;
			Type = scriptArgument.Type;
			DefaultValue = scriptArgument.DefaultValue;
			IsTag = scriptArgument.IsTag;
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

		[XmlAttribute("type")]
		[DefaultValue(ScriptArgumentType.String)]
		public ScriptArgumentType Type
		{
			get => _type;
			set
			{
				if (_type != value)
				{
					_type = value;
					NotifyPropertyChanged("Type");
				}
			}
		}

		[XmlAttribute("is-tag")]
		[DefaultValue(true)]
		public bool IsTag
		{
			get => _isTag;
			set
			{
				if (_isTag != value)
				{
					_isTag = value;
					NotifyPropertyChanged("IsTag");
				}
			}
		}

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
