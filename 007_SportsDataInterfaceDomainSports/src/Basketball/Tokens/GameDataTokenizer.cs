/*
 * Exposes one basketball game's data to token lookups: each property or method carries a token
 * name and returns either a text value or a child tokenizer built over the same GameData. The
 * constructor decides once which side is the preferred team. The preferred, opponent, winner and
 * loser objects all reuse TeamInGameTokenizer with a different Team. Period tokens combine the
 * current period with the regulation period count, and the official tokens pair an index parser
 * with a generator of valid names. A null GameData is handled member by member, usually by
 * returning null, "0" or no element names.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.Tokens;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class GameDataTokenizer : BaseTokenizer
    {
        public IBasketballDataService DataService { get; }

        public GameData GameData { get; }

        public Team _preferredTeam { get; }

        public Team _preferredOpp { get; }


        public GameDataTokenizer(IBasketballDataService dataService, GameData gameData)
        {
            DataService = dataService;
            GameData = gameData;

            _preferredOpp = gameData?.AwayTeam;
            _preferredTeam = gameData?.HomeTeam;

            // Home is preferred by default, and the sides swap only when the away team is flagged.
            // So a game with neither side flagged keeps home as preferred, and one with both
            // flagged picks away. When gameData is null, both properties stay null.
            if (SportUtils.IsPreferredTeam(_preferredOpp))
            {
                _preferredOpp = gameData?.HomeTeam;
                _preferredTeam = gameData?.AwayTeam;
            }
        }


        // Objects
        [TokenObject("away")]
        public TeamInGameTokenizer AwayTeam => new TeamInGameTokenizer(GameData, GameData?.AwayTeam);

        [TokenObject("home")]
        public TeamInGameTokenizer HomeTeam => new TeamInGameTokenizer(GameData, GameData?.HomeTeam);

        [TokenObject("preferredteam")]
        public TeamInGameTokenizer PreferredTeam => new TeamInGameTokenizer(GameData, _preferredTeam);

        [TokenObject("preferredopp")]
        public TeamInGameTokenizer PreferredOpp => new TeamInGameTokenizer(GameData, _preferredOpp);

        /// <summary>
        /// Winner and loser come from GetWinnerOrLoser, and each read builds a fresh tokenizer.
        /// </summary>
        [TokenObject("winner")]
        public TeamInGameTokenizer WinningTeam => new TeamInGameTokenizer(GameData, GetWinnerOrLoser(winner: true));

        [TokenObject("loser")]
        public TeamInGameTokenizer LosingTeam => new TeamInGameTokenizer(GameData, GetWinnerOrLoser(winner: false));

        [TokenObject("leadchanges")]
        public LeadChangesTokenizer LeadChanges => new LeadChangesTokenizer(GameData);






        // Values
        [TokenValue("starttime")]
        public string StartTime => BasketballFormattingManager.Instance.FormatStartTime(GameData);

        [TokenValue("league")]
        public string League => GameData?.League;

        [TokenValue("status")]
        public string GameStatus => GameData?.Status;

        [TokenValue("city")]
        public string VenueCity => GameData?.Venue?.City;

        [TokenValue("state")]
        public string VenueState => GameData?.Venue?.State;

        [TokenValue("venue")]
        public string VenueName => GameData?.Venue?.Name;

        [TokenValue("dayornight")]
        public string DayOrNight => FormattingManager.Instance.FormatDayOrNight(GameData?.ScheduledDateTime);

        [TokenValue("location")]
        public string Location => "not yet implemented";

        [TokenValue("gameclock")]
        public string GameClock => BasketballFormattingManager.Instance.FormatGameClock(GameData);

        [TokenValue("shotclock")]
        public string ShotClock => "not yet implemented";

        /// <summary>
        /// A null GameData falls through to the "0" fallback. Otherwise this is the raw period
        /// number, which keeps counting into overtime, so the first overtime of a four-period game
        /// reads "5".
        /// </summary>
        [TokenValue("period.index")]
        public string PeriodIndex => GameData?.PeriodNumber.ToString() ?? "0";

        [TokenValue("period.number")]
        public string PeriodNumber => GetPeriodNumber();

        [TokenValue("period.suffix")]
        public string PeriodNdSuffix => GetPeriodSuffix();

        /// <summary>
        /// The period, periodclock, periodstate and periodclockstate tokens differ only in the
        /// formatter method, the "Short" or "Full" text, and the last argument, which is true just
        /// for the clock variants.
        /// </summary>
        [TokenValue("period.short")]
        public string PeriodShort => BasketballFormattingManager.Instance.FormatPeriod("Short", GameData, false);

        [TokenValue("period.full")]
        public string PeriodFull => BasketballFormattingManager.Instance.FormatPeriod("Full", GameData, false);

        [TokenValue("periodclock.short")]
        public string PeriodClockShort => BasketballFormattingManager.Instance.FormatPeriod("Short", GameData, true);

        [TokenValue("periodclock.full")]
        public string PeriodClockFull => BasketballFormattingManager.Instance.FormatPeriod("Full", GameData, true);

        [TokenValue("periodstate.short")]
        public string PeriodStateShort => BasketballFormattingManager.Instance.FormatPeriodState("Short", GameData, false);

        [TokenValue("periodstate.full")]
        public string PeriodStateFull => BasketballFormattingManager.Instance.FormatPeriodState("Full", GameData, false);

        [TokenValue("periodclockstate.short")]
        public string PeriodClockStateShort => BasketballFormattingManager.Instance.FormatPeriodState("Short", GameData, true);

        [TokenValue("periodclockstate.full")]
        public string PeriodClockStateFull => BasketballFormattingManager.Instance.FormatPeriodState("Full", GameData, true);

        [TokenValue("final.short")]
        public string FinalShort => BasketballFormattingManager.Instance.FormatFinal("Short", GameData);

        [TokenValue("final.full")]
        public string FinalFull => BasketballFormattingManager.Instance.FormatFinal("Full", GameData);

        /// <summary>
        /// Flags come out as "1" or "0", and a null GameData reads as "0".
        /// </summary>
        [TokenValue("isfinal")]
        public string IsFinal => GameData?.IsFinal == true ? "1" : "0";

        [TokenValue("isovertime")]
        public string IsOvertime => GetIsOvertime() ? "1" : "0";

        [TokenValue("isinprogress")]
        public string IsInProgress => GameData?.IsInProgress == true ? "1" : "0";









        [TokenObject("shots")]
        public ShotSplitsTokenizer GetShotsTokenizer()
        {
            // Without data there is no shots tokenizer; the regulation period count travels along
            // with the shots.
            if (GameData == null)
                return null;

            return new ShotSplitsTokenizer(GameData.Shots, GameData.NumberOfRegulationPeriods);
        }

        [TokenObject("leaders")]
        public LeadersTokenizer GetLeadersTokenizer()
        {
            if (GameData == null)
                return null;

            return new LeadersTokenizer(GameData);
        }

        /// <summary>
        /// This is the only member that uses DataService, and it passes GameData on without a null
        /// check.
        /// </summary>
        [TokenObject("scoringruns")]
        public ScoringRunsTokenizer ScoringRunsTokenizer() => new ScoringRunsTokenizer(DataService, GameData);






        [TokenArray("official", @"^official(?'index'\d+)$")]
        public OfficialTokenizer GetShotInformationTokenizer(Match match)
        {
            if (GameData == null)
                return null;

            // The pattern admits only digits, so parsing fails only on a digit run too large for
            // int, which throws. The index is 1-based: "official1" reads Officials[0], and 0 or
            // anything past Count returns null.
            int index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > GameData.Officials.Count)
                return null;

            return new OfficialTokenizer(GameData, GameData.Officials[index - 1]);
        }

        [TokenArrayElements("official")]
        public IEnumerable<string> GetShotInformationElements()
        {
            // Comparing with a null count is false, so a null GameData yields no names. Otherwise
            // the names run "official1" through "officialN", one per official.
            for (int i = 1; i <= GameData?.Officials.Count; i++)
                yield return $"official{i:0}";
        }

        private Team GetWinnerOrLoser(bool winner)
        {
            // Returns null when either team is missing. Only a strictly lower away score makes
            // home the winner, so a tie such as 98-98 names away as winner and home as loser.
            if (GameData?.AwayTeam == null || GameData?.HomeTeam == null)
                return null;

            if (GameData.AwayTeam.GamePerformance.Points < GameData.HomeTeam.GamePerformance.Points)
                return winner ? GameData.HomeTeam : GameData.AwayTeam;

            return winner ? GameData.AwayTeam : GameData.HomeTeam;
        }

        private bool GetIsOvertime()
        {
            if (GameData == null)
                return false;

            // For example, period 5 with 4 regulation periods counts as overtime.
            return GameData.PeriodNumber > GameData.NumberOfRegulationPeriods;
        }

        private string GetPeriodNumber()
        {
            if (GameData == null)
                return null;

            // Counts the periods past regulation, clamped at 0. With 4 regulation periods, period
            // 3 gives 0 and returns "3"; period 5 gives 1 and returns empty, leaving just the "OT"
            // suffix; period 6 gives 2 and returns "2".
            int number = (GameData.PeriodNumber - GameData.NumberOfRegulationPeriods);
            number = Math.Max(0, number);

            switch (number)
            {
                case 0: return GameData.PeriodNumber.ToString();
                case 1: return string.Empty;
                default: return number.ToString();
            }
        }

        private string GetPeriodSuffix()
        {
            if (GameData == null)
                return null;

            // Every overtime period gets the same "OT" suffix.
            if (GetIsOvertime())
                return "OT";

            // Strips as many leading characters as the period number has digits, so an ordinal
            // such as "3rd" or "12th" leaves "rd" or "th".
            return Domain.Utilities.Formatting.Ordinalize(GameData.PeriodNumber).Remove(0, GameData.PeriodNumber.ToString().Length);
        }
    }
}
