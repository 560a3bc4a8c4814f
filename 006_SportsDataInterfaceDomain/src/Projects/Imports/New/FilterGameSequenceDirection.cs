/*
 * Chooses whether a game sequence filter takes the first or last games.
 */
using System.ComponentModel;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
	public enum FilterGameSequenceDirection : int
	{
		[Description("First X Games")]
		FirstXGames = 0,

		[Description("Last X Games")]
		LastXGames,
	}
}
