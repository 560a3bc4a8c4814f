/*
 * Basketball game categories: preseason, regular season, postseason and all-star.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities {
	#region Enums & Constants

	public enum GameType {
		Preseason,
		RegularSeason,
		Postseason,
		AllStar
	}

	#endregion
}
