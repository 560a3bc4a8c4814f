using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
	/// <summary>
	/// Eleven team choices for report filters, numbered Team 0 through LosingTeam 10 in declaration
	/// order. Team1 and Team2 are 2 and 3, and adding a member earlier in the list shifts every
	/// number after it.
	/// </summary>
	public enum ReportTeamFilter : int
	{
		[Description("Team")]
		Team = 0,

		[Description("Opponent Team")]
		OpponentTeam,

		[Description("Team 1")]
		Team1,
		
		[Description("Team 2")]
		Team2,

		[Description("All Teams")]
		AllTeams,

		[Description("Batting Team")]
		BattingTeam,

		[Description("Pitching Team")]
		PitchingTeam,

		[Description("Away Team")]
		AwayTeam,

		[Description("Home Team")]
		HomeTeam,

		[Description("Winning Team")]
		WinningTeam,

		[Description("Losing Team")]
		LosingTeam,
	}
}
