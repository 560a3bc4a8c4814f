/*
 * Baseball game categories from spring training through the all-star game.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities {
	#region Enums & Constants

	/// <summary>
	/// SpringTraining is value 0, so default(GameType) reads as SpringTraining.
	/// </summary>
	public enum GameType {
		SpringTraining,
		ExhibitionNonMlb,
		RegularSeason,
		Postseason,
		AllStar
	}

	#endregion
}
