/*
 * Presents one official's name and jersey number, plus a 1-based position found by looking the
 * official up in the game's list.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class OfficialTokenizer : BaseTokenizer
    {
        public GameData GameData { get; }

        public Official Official { get; }

        public int Index { get; }


        public OfficialTokenizer(GameData gameData, Official official)
        {
            GameData = gameData;
            Official = official;
            // Index stays -1 when either argument is null or IndexOf finds no match, so number
            // reads "0". Otherwise the first match counts, for example the third entry reads "3".
            Index = -1;

            if (gameData != null && official != null)
            {
                Index = gameData.Officials.IndexOf(official);
            }
        }


        // Values
        [TokenValue("firstname")]
        public string FirstName => Official?.FirstName;

        [TokenValue("lastname")]
        public string LastName => Official?.LastName;

        [TokenValue("jersey")]
        public string Jersey => Official?.JerseyNumber;

        [TokenValue("number")]
        public string Number => (Index + 1).ToString();
    }
}
