/*
 * Builds scoreboard tokens for one conference. When GameNumber parses as an integer it fixes the
 * game for every field; otherwise each field index is the game number. Game 0 maps to the
 * conference as a whole.
 */
using System;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Sports.Common.Entities;

namespace SportsDataInterface.Domain.Sports.Basketball.Services
{
    public class ScoreboardConferenceContext : PageContextData
    {
        public ScoreboardConferenceContext(IPageService pageService, IBasketballDataService dataService, Int32 conferenceIndex, String gameNumber) 
            : base(pageService)
        {
            ConferenceIndex = conferenceIndex;
            GameNumber = gameNumber;
        }

        public Int32 ConferenceIndex { get; }
        public String GameNumber { get; }

        public override String GetTokenPrefix(Int32 fieldIndex)
        {
            // A non-numeric or null GameNumber fails TryParse, so the field index is used instead.
            if (!Int32.TryParse(GameNumber, out Int32 gameIndex))
                gameIndex = fieldIndex;

            switch (gameIndex)
            {
                case 0:
                    // ConferenceIndex is zero-based, so index 0 with game "3" gives
                    // "scoreboard.conference1.game3".
                    return $"scoreboard.conference{ConferenceIndex + 1}";
                default:
                    return $"scoreboard.conference{ConferenceIndex + 1}.game{gameIndex}";
            }
        }
    }
}
