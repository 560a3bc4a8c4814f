/*
 * Settable description of a linked report variable: context name, category, label, name and an
 * array flag, with strings defaulting to empty.
 */
using SportsDataInterface.Domain.Services;
using System;

namespace SportsDataInterface.Domain.PageServices
{
	public class LinkedReportVariable
	{
		#region Properties
		public string ContextName { get; set; } = String.Empty;
		public string Category { get; set; } = String.Empty;
		public string Label { get; set; } = String.Empty;
		public string Name { get; set; } = String.Empty;
		public bool IsArray { get; set; } = false;
		#endregion
	}
}
