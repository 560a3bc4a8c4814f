using System.Collections.Generic;
using Newtonsoft.Json;

namespace SportsDataInterface.Domain.ReportServices
{
	/// <summary>
	/// SortDirection defaults to 1; Id has no default and stays null when absent.
	/// </summary>
	public class ReportColumnSort
	{
		[JsonProperty("id")]            public string Id { get; set; }
		[JsonProperty("name")]          public string Name { get; set; } = string.Empty;
		[JsonProperty("sortDirection")] public int SortDirection { get; set; } = 1;
	}

	/// <summary>
	/// Stored as JSON in a report's "ColumnSorting" property; list order is the sort priority.
	/// </summary>
	public class ReportColumnSorting : List<ReportColumnSort>
	{}
}
