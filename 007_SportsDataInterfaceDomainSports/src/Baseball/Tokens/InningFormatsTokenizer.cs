/*
 * Exposes the current inning of a game in several printed forms: the bare number, its ordinal and
 * suffix, the inning state in code, abbreviated and full styles, and five custom formats. Every
 * token except the bare number delegates to the BaseballFormattingManager singleton. Each of those
 * calls passes the whole GameData, so the formatter decides how to read the game. The style names
 * ("Code", "Abbv", "Full", "CustomFormat1" through "CustomFormat5") go to the formatter unchanged
 * as string arguments.
 */
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class InningFormatsTokenizer : BaseTokenizer
    {
        public InningFormatsTokenizer(GameData gameData)
        {
            GameData = gameData;
        }

        public GameData GameData { get; }

        [TokenValue("inningnumber")]
        public string InningNumber
        {
            get
            {
                // When there is no game or no current inning, this returns the inherited
                // InvalidPathValue instead of a number. Otherwise inning 7 renders as "7".
                return GameData?.CurrentInning != null ? GameData.CurrentInning.ToString() : InvalidPathValue;
            }
        }

        [TokenValue("inningnumber.ordinal")]
        public string InningNumberOrdinal
        {
            get
            {
                // The ordinal, suffix and inning-state calls all pass true as their last argument,
                // while the custom-format calls below pass no flag.
                return BaseballFormattingManager.Instance.FormatInningOrdinal(GameData, true);
            }
        }

        [TokenValue("inningnumber.suffix")]
        public string InningNumberSuffix
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatInningOrdinalSuffix(GameData, true);
            }
        }

        [TokenValue("inningstate.code")]
        public string InningStateCode
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatInningState(GameData, "Code", true);
            }
        }

        [TokenValue("inningstate.abbv")]
        public string InningStateAbbv
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatInningState(GameData, "Abbv", true);
            }
        }

        [TokenValue("inningstate.full")]
        public string InningStateFull
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatInningState(GameData, "Full", true);
            }
        }

        [TokenValue("customformat1")]
        public string CustomFormat1
        {
            get
            {
                // The five custom tokens differ only in the format name they hand to
                // FormatCustomInningState.
                return BaseballFormattingManager.Instance.FormatCustomInningState(GameData, "CustomFormat1");
            }
        }

        [TokenValue("customformat2")]
        public string CustomFormat2
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatCustomInningState(GameData, "CustomFormat2");
            }
        }

        [TokenValue("customformat3")]
        public string CustomFormat3
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatCustomInningState(GameData, "CustomFormat3");
            }
        }

        [TokenValue("customformat4")]
        public string CustomFormat4
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatCustomInningState(GameData, "CustomFormat4");
            }
        }

        [TokenValue("customformat5")]
        public string CustomFormat5
        {
            get
            {
                return BaseballFormattingManager.Instance.FormatCustomInningState(GameData, "CustomFormat5");
            }
        }
    }
}
