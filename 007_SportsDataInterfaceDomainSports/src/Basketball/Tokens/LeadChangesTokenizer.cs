/*
 * Reports lead changes for each side and in total, plus ties, and passes the largest-lead tokens
 * to LargestLeadTokenizer over the same game.
 */
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class LeadChangesTokenizer : BaseTokenizer
    {
        public GameData GameData { get; }


        public LeadChangesTokenizer(GameData gameData)
        {
            GameData = gameData;
        }


        // Objects
        [TokenObject("largestlead")]
        public LargestLeadTokenizer LargestLead => new LargestLeadTokenizer(GameData);

        // Values
        [TokenValue("away")]
        public string Away => GameData?.AwayTeam?.LeadChanges.ToString();

        [TokenValue("home")]
        public string Home => GameData?.HomeTeam?.LeadChanges.ToString();

        /// <summary>
        /// The sum is null if either team is missing, and a null int? prints as an empty string,
        /// whereas away and home give null in that case.
        /// </summary>
        [TokenValue("total")]
        public string Total => ((GameData?.AwayTeam?.LeadChanges + GameData?.HomeTeam?.LeadChanges)).ToString();

        [TokenValue("ties")]
        public string Ties => GameData?.Ties.ToString();
    }
}
