using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using System.Linq;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    /// <summary>
    /// gets the optional objects for display
    /// after a game has finished
    /// </summary>
    public class WinLossSaveTokenizer : BaseTokenizer
    {
        /// <summary>
        /// initializes a new instance of the win loss save tokenizer
        /// class using the specified game data
        /// </summary>
        /// <param name="gameData"></param>
        public WinLossSaveTokenizer(GameData gameData)
        {
            // The win, loss and save tokens stay null until the game is final and the matching
            // pitcher is set. A null GameData makes all three null. The save pitcher is paired
            // with the winning team, as the winning pitcher is. Only the loss token uses the
            // losing team.
            GameData = gameData;
        }

        /// <summary>
        /// gets the game data from the game
        /// </summary>
        public GameData GameData { get; }

        /// <summary>
        /// gets the winning pitcher from the game
        /// </summary>
        /// <returns></returns>
        [TokenObject("win")]
        public PlayerTokenizer GetWinningPitcher()
        {
            // may be undefined for games not yet complete
            if (GameData == null || !GameData.IsFinal || GameData.WinningPitcher == null) return null;

            // return an initialized player object
            return new PlayerTokenizer(GameData, GameData.WinningPitcher, GameData.GetWinner());
        }

        /// <summary>
        /// gets the losing pitcher from the game
        /// </summary>
        /// <returns></returns>
        [TokenObject("loss")]
        public PlayerTokenizer GetLosingPitcher()
        {
            // may be undefined for games not yet complete
            if (GameData == null || !GameData.IsFinal || GameData.LosingPitcher == null) return null;

            // return an initialized player object
            return new PlayerTokenizer(GameData, GameData.LosingPitcher, GameData.GetLoser());
        }

        /// <summary>
        /// gets the save pitcher from the game
        /// </summary>
        /// <returns></returns>
        [TokenObject("save")]
        public PlayerTokenizer GetSavePitcher()
        {
            // may be undefined for games not yet complete
            if (GameData == null || !GameData.IsFinal || GameData.SavePitcher == null) return null;

            // return an initialized player object
            return new PlayerTokenizer(GameData, GameData.SavePitcher, GameData.GetWinner());
        }

    }
}
