/*
 * Gives a team's pitching decisions for a finished game, along with its game pitching performance.
 * The winlose and save tokens return null until the game is final. They compare the winner's id
 * with this team's id: the winning team gets the winning and save pitchers, and the other team
 * gets the losing pitcher and no save.
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class TeamPitchingTokenizer : BaseTokenizer
	{
		public GameData GameData { get; }

		public Team Team { get; }

		public TeamPitchingTokenizer(GameData gameData, Team team)
		{
			this.GameData = gameData;
			this.Team = team;
		}

		[TokenObject("winlose")]
		public PlayerTokenizer GetWinningOrLosingPitcher()
		{
			if ((this.GameData == null) || !this.GameData.IsFinal)
				return null;

			var player = (this.GameData.GetWinner().Id == this.Team.Id) ? this.GameData.WinningPitcher : this.GameData.LosingPitcher;

			return new PlayerTokenizer(this.GameData, player, this.Team);
		}

		[TokenObject("save")]
		public PlayerTokenizer GetSavePitcher()
		{
			if ((this.GameData == null) || !this.GameData.IsFinal)
				return null;

			Player savePitcher = (this.GameData.GetWinner().Id == this.Team.Id) ? this.GameData.SavePitcher : null;

			// A winning team with no save pitcher also gets null, not a tokenizer wrapping null.
			return (savePitcher != null) ? new PlayerTokenizer(this.GameData, savePitcher, this.Team) : null;
		}

		[TokenObject("game")]
		public PitchingPerformanceTokenizer GamePitchingPerformance => new PitchingPerformanceTokenizer(this.Team?.GamePerformance);
	}
}
