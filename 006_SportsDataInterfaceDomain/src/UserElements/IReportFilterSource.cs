using SportsDataInterface.Domain.Projects;
using System;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.UserElements
{
	public interface IReportFilterSource
	{
		// Note the user element and associated report is assumed to not change,
		// i.e. the service and category cannot change.

		event EventHandler ReportFilterSourceObjectsChanged;

		string ReportServiceId { get; }

		string Category { get; }

		UserElement UserElement { get; }

		IEnumerable<ReportFilterSourceObject> ReportFilterSourceObjects { get; }
	}
}
