/*
 * Holds a named set of scripts. Copying a folder copies each script through Script's copy
 * constructor, so copied scripts may get new unique names while the folder keeps the source name.
 */
using System.Xml.Serialization;

using SportsDataInterface.Domain.Projects.Collections;

namespace SportsDataInterface.Domain.Projects
{
	public class ScriptFolder : ProjectEntity<ScriptFolder>, INamedProjectEntity
	{
		private string _name = string.Empty;

		public ScriptCollection Scripts { get; } = new ScriptCollection();
		
		public ScriptFolder()
		{
		}

		public ScriptFolder(ScriptFolder scriptFolder)
			: base(scriptFolder)
		{
			Name = scriptFolder.Name;

			foreach (var script in scriptFolder.Scripts)
				Scripts.Add(new Script(script));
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

		#endregion
	}
}
