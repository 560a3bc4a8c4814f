/*
 * Settable description of a page context type: name, group, label, properties and editor types,
 * and the callback that supplies its data.
 */
using System;

namespace SportsDataInterface.Domain.PageServices
{
	public class PageContextInfo
	{
		#region Properties
		public string Name { get; set; }
		public string Group { get; set; }
		public string Label { get; set; }
		public Type PropertiesType { get; set; }
		public Type PropertiesEditorType { get; set; }
		public PageContextDataCallback PageContextDataCallback { get; set; }
		#endregion
	}
}
