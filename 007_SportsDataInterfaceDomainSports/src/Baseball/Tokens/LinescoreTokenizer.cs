/*
 * Renders one team's runs, hits, errors and left-on-base from a Score as linescore text tokens. A
 * null Score gives empty strings; otherwise each value goes through GetValue, which turns missing
 * numbers into "X".
 */
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.Utilities;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class LinescoreTokenizer : BaseTokenizer
    {
        public LinescoreTokenizer(GameData gameData, Team team, Score score)
        {
            GameData = gameData;
            Team = team;
            Score = score;
        }

        public GameData GameData { get; }
        public Team Team { get; }
        public Score Score { get; }

        [TokenValue("runs")]
        public string Runs => Score == null ? string.Empty : GetValue(Score.Runs);

        [TokenValue("hits")]
        public string Hits => Score == null ? string.Empty : GetValue(Score.Hits);

        [TokenValue("errors")]
        public string Errors => Score == null ? string.Empty : GetValue(Score.Errors);

        [TokenValue("lob")]
        public string LeftOnBase => Score == null ? string.Empty : GetValue(Score.LeftOnBase);

        /// <summary>
        /// Returns "X" whenever Score.Runs is null, even for a hits value that is set; e.g. Runs
        /// null and Hits 5 gives "X" for hits, while Runs 2 and Hits 5 gives "5".
        /// </summary>
        private string GetValue(int? value)
        {
            if (Score.Runs != null && value != null)
            {
                return value.Value.ToString();
            }
            return "X";
        }
    }
}
