using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
	/// <summary>
	/// Seven player choices for report filters, numbered Batter 0 through AllPlayers 6; Player1 and
	/// Player2 are 4 and 5.
	/// </summary>
	public enum ReportPlayerFilter : int
	{
		[Description("Batter")]
		Batter = 0,

		[Description("Pitcher")]
		Pitcher,

		[Description("On Deck")]
		OnDeck,

		[Description("Player")]
		Player,

		[Description("Player 1")]
		Player1,

		[Description("Player 2")]
		Player2,

		[Description("All Players")]
		AllPlayers,
	}
}
