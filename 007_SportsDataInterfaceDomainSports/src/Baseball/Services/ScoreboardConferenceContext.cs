/*
 * Builds scoreboard token prefixes for one conference. The conference index is zero-based but
 * appears one-based in tokens.
 */
using SportsDataInterface.Domain.PageServices;

namespace SportsDataInterface.Domain.Sports.Baseball.Services
{
    public class ScoreboardConferenceContext : PageContextData
    {
        public int ConferenceIndex { get; }
        public string GameNumber { get; }

        public ScoreboardConferenceContext(IPageService pageService, IBaseballDataService dataService, int conferenceIndex, string gameNumber)
            : base(pageService)
        {
            ConferenceIndex = conferenceIndex;
            GameNumber = gameNumber;
        }

        #region Methods: Overrides

        public override string GetTokenPrefix(int fieldIndex)
        {
            // A numeric GameNumber fixes the game for every field, and otherwise the field index
            // chooses it. Example: conference index 0 with GameNumber "3" gives
            // scoreboard.conference1.game3; a non-numeric value with field 0 gives
            // scoreboard.conference1. A GameNumber of "0" gives that bare prefix for all fields.
            if (!int.TryParse(GameNumber, out var index)) index = fieldIndex;
            switch (index)
            {
                case 0: return $@"scoreboard.conference{ConferenceIndex + 1}";
                default: return $@"scoreboard.conference{ConferenceIndex + 1}.game{index}";
            }
        }

        #endregion
    }
}
