/*
 * Models a named script with a type, code text and collections of arguments and keys, all saved
 * through XmlSerializer attributes. A copy is an independent script whose arguments and keys are
 * cloned one by one. When a project manager is registered, the copy's name is made unique through
 * it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Domain.Projects
{
	public class Script : ProjectEntity<Script>, INamedProjectEntity
	{
		private string _name = string.Empty;
		/// <summary>
		/// Because Type carries DefaultValue(CustomField), a CustomField type is left out of the
		/// XML and is restored from this initializer on load.
		/// </summary>
		private ScriptType _type = ScriptType.CustomField;
		private string _code = string.Empty;

		public ScriptArgumentCollection ScriptArguments { get; } = new ScriptArgumentCollection();
		public ScriptKeyCollection ScriptKeys { get; } = new ScriptKeyCollection();

		public Script()
		{
		}

		public Script(Script script) : base(script)
		{
			var name = script.Name;
			var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();
			
			// If no project manager resolves, the copy keeps the source name unchanged.
			if (projectManager != null)
				name = projectManager.GenerateUniqueScriptName(name);

			Name = name;
			Type = script.Type;
			Code = script.Code;

			foreach (var scriptArgument in script.ScriptArguments)
				ScriptArguments.Add(new ScriptArgument(scriptArgument));

			foreach (var key in script.ScriptKeys)
				ScriptKeys.Add(new ScriptKey(key));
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
		[DefaultValue(ScriptType.CustomField)]
		public ScriptType Type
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

		/// <summary>
		/// An empty code string is omitted from the XML output and reads back as empty.
		/// </summary>
		[XmlAttribute("code"), DefaultValue("")]
		public string Code
		{
			get => _code;
			set
			{
				if (_code != value)
				{
					_code = value;
					NotifyPropertyChanged("Code");
				}
			}
		}
		
		#endregion
	}
}
