using System;
using System.Linq;
using System.Reflection;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.Utilities;
using System.Text.RegularExpressions;
using SportsDataInterface.Domain.Services;

namespace SportsDataInterface.Domain.Sports.Baseball.Configuration
{
    /// <summary>
    /// A way to format objects to display in a certain way. THIS IS NOT THREAD-SAFE.
    /// </summary>
    public class BaseballFormattingManager : SportFormattingManager
    {
        #region Constructor

        // Prevents a default instance of the <see cref="BaseballFormattingManager" /> class from being created.
        private BaseballFormattingManager()
        {
        }

        /// <summary>
        /// Creation is not synchronized, so first callers on two threads can each build an
        /// instance.
        /// </summary>
        private static BaseballFormattingManager _instance;

        /// <summary>
        /// Gets the instance to this Singleton
        /// </summary>
        public static BaseballFormattingManager Instance => _instance ?? (_instance = new BaseballFormattingManager());

        /// <summary>
        /// Gets the default configuration resource.
        /// </summary>
        protected override BaseConfiguration GetDefaultConfiguration() =>
            XmlConverter.DeserializeObjectFromResource<BaseballConfiguration>(Assembly.GetExecutingAssembly(),
            "SportsDataInterface.Domain.Sports.Baseball.Resources.DefaultBaseballConfiguration.xml");

        #endregion

        #region Public Methods

        /// <summary>
        /// Null gives the placeholder, 0 gives the leader text, and a negative value uses the
        /// games-ahead format on its absolute value.
        /// </summary>
        public string FormatStandingsGameBehind(double? gamesBehind)
        {
            if (gamesBehind == null)
                return FormattingManager.Instance.NullValuePlaceholder;

            if (gamesBehind == 0)
            {
                return GetProperty<string>("BaseballStandings", "StandingsLeaderGamesBehind");
            }

            var key = "GamesBehind";
            // Negative values are shown as games ahead.
            if (gamesBehind < 0)
            {
                key = "GamesAhead";
                gamesBehind = -1 * gamesBehind;
            }

            try
            {
                var format = GetProperty<string>("BaseballStandings", "Standings" + key);
                var halfGameFormat = GetProperty<string>("BaseballStandings", "StandingsHalfGame");

                // Applies the configured numeric format, then swaps ".5" for the half-game text;
                // e.g. 2.5 with "0.0" gives "2" plus that text. This only matches when the current
                // culture uses "." as the decimal separator.
                var returnVal = gamesBehind.Value.ToString(format);
                returnVal = returnVal.Replace(".5", halfGameFormat);

                return returnVal;
            }
            catch (Exception)
            {
                // Any failure reading configuration or formatting yields the placeholder instead
                // of throwing.
                return FormattingManager.Instance.NullValuePlaceholder;
            }
        }

        /// <summary>
        /// Formats an innings pitched value.
        /// </summary>
        /// <param name="inningsPitched">Innings pitched to an x.y format.</param>
        /// <returns></returns>
        /// <remarks>X.0 = Complete Innings, X.1 = one third, X.2 = two thirds</remarks>
        public string FormatInningsPitched(double inningsPitched)
        {
            // Rounds to one decimal in the current culture. Anything that rounds to 0.0 gets the
            // configured no-innings text.
            var value = inningsPitched.ToString("0.0");
            if (value == "0.0")
                return GetProperty<string>("BaseballInningsPitched", "NoInningsPitched");

            var trailingZero = GetProperty<string>("BaseballInningsPitched", "TrailingZero");
            var trailingOne = GetProperty<string>("BaseballInningsPitched", "TrailingOne");
            var trailingTwo = GetProperty<string>("BaseballInningsPitched", "TrailingTwo");

            // Splits off the last two characters as separator plus tenths digit; e.g. 6.2 gives
            // "6" and ".2", so the result is "6" plus TrailingTwo.
            var vals = value.Substring(0, value.Length - 2);
            var trailing = value.Substring(value.Length - 2);

            // A whole part of 0 uses configured text, e.g. 0.1 is LeadingZero plus TrailingOne.
            if (vals == "0")
            {
                vals = GetProperty<string>("BaseballInningsPitched", "LeadingZero");
            }

            switch (trailing)
            {
                case ".0":
                    return vals + trailingZero;
                case ".1":
                    return vals + trailingOne;
                case ".2":
                    return vals + trailingTwo;
                // Any other tenths digit, e.g. 6.5, or a separator other than ".", is shown as
                // whole innings.
                default:
                    return vals + trailingZero;
            }
        }

        /// <summary>
        /// Formats the inning's ordinal number. (1ST, 9TH).
        /// </summary>
        /// <param name="gameData">The game data.</param>
        /// <param name="includeMiddleEnd">Include the "Middle" and "End" entries.</param>
        /// <returns></returns>
        public string FormatInningOrdinal(GameData gameData, bool includeMiddleEnd)
        {
            if (gameData == null)
                return FormattingManager.Instance.NullValuePlaceholder;

            // Uses the same inning adjustment as the {n} tag, so number and suffix always agree.
            var inningNumber = GetInningNumber(gameData, includeMiddleEnd);
            var ordinalFormat = GetOrdinalSuffixFormat(inningNumber);
            return $"{inningNumber}{ordinalFormat}";
        }

        /// <summary>
        /// Formats the inning's ordinal suffix. (st, rd, th)
        /// </summary>
        /// <param name="gameData">The game data.</param>
        /// <param name="includeMiddleEnd">Include the "Middle" and "End" entries.</param>
        /// <returns></returns>
        public string FormatInningOrdinalSuffix(GameData gameData, bool includeMiddleEnd)
        {
            if (gameData == null)
                return FormattingManager.Instance.NullValuePlaceholder;

            return GetOrdinalSuffixFormat(GetInningNumber(gameData, includeMiddleEnd));
        }

        /// <summary>
        /// Gets the formatted inning state based upon the style provided.
        /// </summary>
        /// <param name="gameData">The game data.</param>
        /// <param name="style">The style type : "Code", "Abbv", or "Full"</param>
        /// <param name="includeMiddleEnd">Include the "Middle" and "End" entries.</param>
        /// <returns></returns>
        public string FormatInningState(GameData gameData, string style, bool includeMiddleEnd)
        {
            if (gameData?.CurrentInningState == null)
                return FormattingManager.Instance.NullValuePlaceholder;

            string state = gameData.CurrentInningState;
            // Without Middle and End, an in-progress Middle is shown as Bottom and End as Top, the
            // half about to start.
            if (!includeMiddleEnd && gameData.IsInProgress)
            {
                switch (state)
                {
                    case "Middle":
                        state = "Bottom";
                        break;
                    case "End":
                        state = "Top";
                        break;
                }
            }

            // The key is state plus style, e.g. "Top" and "Abbv" give "TopAbbv".
            return GetProperty<string>("BaseballInningFormats", state + style);
        }

        /// <summary>
        /// Formats the custom inning state using application variables.
        /// </summary>
        /// <param name="gameData">The game data.</param>
        /// <param name="style">The style prefix of the configured formats.</param>
        /// <returns></returns>
        /// <remarks>Application variables are: {s} (short time), {t} ("a"/"p"), {tt} ("am"/"pm"), {T} ("A"/"P"), {TT} ("AM"/"PM"),
        /// {n} (inning number), {nn} (ordinal number), {NN} (ordinal number - uppercase), {code} (inning state code), {abbv} (inning state abbreviated), {ABBV} (inning state abbreviated - uppercase), 
        /// {full} (inning state full), {FULL} (inning state full - uppercase)
        /// <code>
        /// Example (s)  => "7:10"
        ///         (t)  => "p"
        ///         (tt)  => "pm"
        ///         (T)  => "P"
        ///         (TT)  => "PM"
        /// Example (n)  => "1"
        ///         (nn)  => "1st"
        ///         (NN)  => "1ST"
        /// Example (code)  => "T"
        ///         (full)  => "Top"
        ///         (FULL)  => "TOP"
        /// </code>
        /// </remarks>
        public string FormatCustomInningState(GameData gameData, string style)
        {
            if (gameData == null)
                return FormattingManager.Instance.NullValuePlaceholder;

            // In progress is checked before final, so a game flagged as both counts as in
            // progress.
            var suffix = "PreGame";
            if (gameData.IsInProgress)
            {
                suffix = "InProgress";
            }
            else if (gameData.IsFinal)
            {
                // Only an exact match with the regulation inning count is "Final"; any other
                // inning, e.g. 11 of 9, uses "FinalExtra".
                suffix = gameData.CurrentInning == gameData.NumberOfRegulationInnings ? "Final" : "FinalExtra";
            }

            // Configuration says whether to include the "Middle" and "End" inning states.
            var includeMiddleEnd = GetProperty<bool>("BaseballCustomInningFormats", style + "IncludeMiddleEnd");

            // The string to process.
            var customFormat = GetProperty<string>("BaseballCustomInningFormats", style + suffix);

            // Process the string.
            return ProcessCustomInningFormat(gameData, customFormat, includeMiddleEnd);
        }

        #endregion

        #region Private InningState Methods

        /// <summary>
        /// Returns null when the suffix helper does not give two letters. Otherwise it builds keys
        /// such as "OrdinalSuffixSt".
        /// </summary>
        private string GetOrdinalSuffixFormat(int number)
        {
            var ordinalSuffix = Utilities.Formatting.OrdinalSuffix(number);
            if (ordinalSuffix.Length != 2)
                return null;

            //NOTE: Converting case from "*st" -> "*St"
            ordinalSuffix = ordinalSuffix[0].ToString().ToUpper()
                            + ordinalSuffix[1].ToString().ToLower();

            return GetProperty<string>("BaseballInningFormats", "OrdinalSuffix" + ordinalSuffix);
        }

        private int GetInningNumber(GameData gameData, bool includeMiddleEnd)
        {
            //Without the "Middle" and "End" states, an ended inning in progress counts as the next inning.
            if (!includeMiddleEnd && gameData.IsInProgress && gameData.CurrentInningState == "End")
            {
                // E.g. at the end of the 3rd, this reports 4.
                return gameData.CurrentInning + 1;
            }

            return gameData.CurrentInning;
        }

        private string ProcessCustomInningFormat(GameData gameData, string format, bool includeMiddleEnd)
        {            
            // The replacement pattern.
            var pattern = @"\{(?'tag'.*?)\}";

            // The lazy ".*?" makes "{n}{nn}" two tags rather than one spanning both.
            if (Regex.IsMatch(format, pattern))
            {
                return Regex.Replace(format, pattern, match => CustomInningFormatReplacer(gameData, match.Groups["tag"].Value, includeMiddleEnd));
            }
            
            // The replacement tag was never found.
            return format;
        }

        /// <summary>
        /// Unknown tags are returned with their braces, so they appear in the output as written.
        /// </summary>
        private string CustomInningFormatReplacer(GameData gameData, string tag, bool includeMiddleEnd)
        {
            switch (tag)
            {
                case "s":
                    // 12-hour time with no AM/PM marker, formatted in the current culture.
                    return gameData.ScheduledDateTime.ToString("h:mm");

                case "t":
                    // Should be a
                    return gameData.ScheduledDateTime.Hour >= 12 ? "p" : "a";

                case "tt":
                    // Should be am
                    return gameData.ScheduledDateTime.Hour >= 12 ? "pm" : "am";

                case "T":
                    // Should be A
                    return gameData.ScheduledDateTime.Hour >= 12 ? "P" : "A";

                case "TT":
                    // Should be AM
                    return gameData.ScheduledDateTime.Hour >= 12 ? "PM" : "AM";

                case "n":
                    return GetInningNumber(gameData, includeMiddleEnd).ToString();

                case "nn":
                    return FormatInningOrdinal(gameData, includeMiddleEnd);
                case "NN":
                    return FormatInningOrdinal(gameData, includeMiddleEnd).ToUpper();

                case "code":
                    return FormatInningState(gameData, "Code", includeMiddleEnd);

                case "abbv":
                    return FormatInningState(gameData, "Abbv", includeMiddleEnd);
                case "ABBV":
                    return FormatInningState(gameData, "Abbv", includeMiddleEnd).ToUpper();

                case "full":
                    return FormatInningState(gameData, "Full", includeMiddleEnd);
                case "FULL":
                    return FormatInningState(gameData, "Full", includeMiddleEnd).ToUpper();
            }

            return "{" + tag + "}";
        }

        #endregion

        #region Format Utility Methods

        /// <summary>
        /// Passes the base result through unchanged; kept as a baseball override point.
        /// </summary>
        public override string FormatStatCategory(IDataService dataService, string groupKey, string id, string property)
        {
            return base.FormatStatCategory(dataService, groupKey, id, property);
        }

        public override string FormatStatSplit(IDataService dataService, string groupKey, string id, string property)
        {
            var returnVal = base.FormatStatSplit(dataService, groupKey, id, property);
            // Only baseball data services get {dayornight} and season-year tokens replaced; any
            // other service gets the base text unchanged.
            if (dataService is IBaseballDataService baseballDataService)
            {
                var gameData = baseballDataService.CurrentGameData;
                returnVal = returnVal.Replace("{dayornight}", FormattingManager.Instance.FormatDayOrNight(gameData?.ScheduledDateTime));
                returnVal = SportFormatting.FormatSeasonYears(returnVal, "season", baseballDataService.SeasonYears);
                // "lastseason" uses each season year minus one.
                returnVal = SportFormatting.FormatSeasonYears(returnVal, "lastseason", baseballDataService.SeasonYears.Select(x => x - 1));
            }

            return returnVal;
        }

        #endregion
    }
}
