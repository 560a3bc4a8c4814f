/*
 * Shows each side's largest lead, or "-" when the lead is zero or less or when the game or team is
 * missing, since a null lead never compares as greater than 0.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class LargestLeadTokenizer : BaseTokenizer
    {
        public GameData GameData { get; }


        public LargestLeadTokenizer(GameData gameData)
        {
            GameData = gameData;
        }


        // Values
        [TokenValue("away")]
        public string Away => GameData?.AwayTeam?.LargestLead > 0 ? GameData?.AwayTeam?.LargestLead.ToString() : "-";

        [TokenValue("home")]
        public string Home => GameData?.HomeTeam?.LargestLead > 0 ? GameData?.HomeTeam?.LargestLead.ToString() : "-";
    }
}
