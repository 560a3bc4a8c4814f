/*
 * Represents a named folder of reports in a project, saved by XmlSerializer with its name as an
 * XML attribute. The copy constructor clones each report into the new folder's own collection.
 */
using System.Xml.Serialization;

using SportsDataInterface.Domain.Projects.Collections;

namespace SportsDataInterface.Domain.Projects
{
	public class ReportFolder : ProjectEntity<ReportFolder>, INamedProjectEntity
	{
		private string _name = string.Empty;

		public ReportCollection Reports { get; } = new ReportCollection();

		public ReportFolder()
		{
		}

		public ReportFolder(ReportFolder reportFolder)
			: base(reportFolder)
		{
			Name = reportFolder.Name;

			foreach (var report in reportFolder.Reports)
				Reports.Add(new Report(report));
		}

		#region Properties
		
		[XmlAttribute("name")]
		public string Name
		{
			get => _name;
			set
			{
				// The change notification is raised only when the value actually differs.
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
