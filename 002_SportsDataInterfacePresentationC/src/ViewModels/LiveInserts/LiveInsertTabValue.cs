/*
 * Plain pair of a tab name and a value, both settable.
 */
namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
	public class LiveInsertTabValue 
	{
		public string Tab { get; set; }
		public string Value { get; set; }
	}
}
