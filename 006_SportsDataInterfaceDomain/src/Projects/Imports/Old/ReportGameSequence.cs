using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
	/// <summary>
	/// Game sequence scopes All 0, FirstXGames 1, LastXGames 2; New.FilterGameSequenceDirection has
	/// no All member.
	/// </summary>
	public enum ReportGameSequence : int
	{
		[Description("All")]
		All = 0,

		[Description("First X Games")]
		FirstXGames,

		[Description("Last X Games")]
		LastXGames
	}
}
