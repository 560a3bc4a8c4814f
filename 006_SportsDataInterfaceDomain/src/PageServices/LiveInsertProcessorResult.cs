/*
 * A page processor result that also carries the live insert page and template strings.
 */
using System;

namespace SportsDataInterface.Domain.PageServices
{
	public class LiveInsertProcessorResult : RequestPageProcessorResult
	{
		#region Properties
		public String Page { get; set; }
		public String Template { get; set; }
		#endregion
	}
}
