/*
 * Turns basketball game data, standings values and stat numbers into display strings, using format
 * strings read through the inherited GetProperty by section and property key. A single, lazily
 * created instance serves every caller, and its default settings come from an XML resource
 * embedded in the assembly. FormatPeriodState chooses between FormatPeriod, FormatFinal and the
 * inherited FormatStartTime according to the game's state, and the period methods build their
 * property keys from the period kind, the overtime count, the clock flag and the caller's style.
 * Null game data yields null, while null stat values mostly yield the shared placeholder from
 * FormattingManager.
 */
using System;
using System.Reflection;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.Utilities;

namespace SportsDataInterface.Domain.Sports.Basketball.Configuration
{
    public class BasketballFormattingManager : SportFormattingManager
    {
        private static BasketballFormattingManager _instance;

        /// <summary>
        /// The instance is created on first access and reused afterwards, and the private
        /// constructor keeps other code from making more.
        /// </summary>
        public static BasketballFormattingManager Instance => _instance ?? (_instance = new BasketballFormattingManager());

        private BasketballFormattingManager()
        {
        }

        /// <summary>
        /// The resource name must match the embedded resource's full manifest name, or nothing can
        /// be deserialized.
        /// </summary>
        protected override BaseConfiguration GetDefaultConfiguration() =>
            XmlConverter.DeserializeObjectFromResource<BasketballConfiguration>(
                Assembly.GetExecutingAssembly(),
                "SportsDataInterface.Domain.Sports.Basketball.Resources.DefaultBasketballConfiguration.xml");

        /// <summary>
        /// The property key is the period kind, then "Clock" when the clock is included, then the
        /// style and "Style", all read from section BasketballPeriodFormatting. Example: with 4
        /// regulation periods, period 6, style "Short" and the clock included, the overtime number
        /// is 2 and the key is "MultiOvertimeClockShortStyle". Period 5 would use "Overtime" with
        /// number 1.
        /// </summary>
        public string FormatPeriod(string style, GameData gameData, bool includeGameClock)
        {
            if (gameData == null)
            { return null; }
            int periodNumber = gameData.PeriodNumber;
            int numRegulationPeriods = gameData.NumberOfRegulationPeriods;
            var formattingPeriod = periodNumber;
            string formattingKey = "Period";
            // Two regulation periods give "Half" and four give "Quarter". Any other count keeps
            // the generic "Period" key.
            switch (numRegulationPeriods)
            {
                case 2:
                    formattingKey = "Half";
                    break;
                case 4:
                    formattingKey = "Quarter";
                    break;
            }
            // Overtime periods are numbered from 1 again, so the ordinal shows the overtime count
            // and not the absolute period number.
            if (periodNumber > numRegulationPeriods)
            {
                formattingPeriod = periodNumber - numRegulationPeriods;
                formattingKey = (formattingPeriod > 1 ? "Multi" : "") + "Overtime";
            }
            string sectionKey = "BasketballPeriodFormatting";
            string propertyKey = formattingKey;
            if (includeGameClock)
            { propertyKey += "Clock"; }
            propertyKey += $"{style}Style";
            var formattingStyle = GetProperty<string>(sectionKey, propertyKey);
            var cleanedPeriod = Formatting.FormatOrdinal(formattingStyle, formattingPeriod);
            // The clock is merged into the string that already holds the ordinal, so the format
            // string must allow for both.
            if (includeGameClock)
            {
                cleanedPeriod = Formatting.FormatClock(cleanedPeriod, gameData.GameClock);
            }
            return cleanedPeriod;
        }

        /// <summary>
        /// The result does not depend on the regulation count or the clock. Example: with 4
        /// regulation periods, period 5 and style "Short", the key is "FinalOvertimeShortStyle" and
        /// the number is 1. Within regulation the key is simply "FinalShortStyle".
        /// </summary>
        public string FormatFinal(string style, GameData gameData)
        {
            if (gameData == null)
            { return null; }
            int periodNumber = gameData.PeriodNumber;
            int numRegulationPeriods = gameData.NumberOfRegulationPeriods;
            var formattingPeriod = periodNumber;
            string formattingKey = "Final";
            if (periodNumber > numRegulationPeriods)
            {
                formattingPeriod = periodNumber - numRegulationPeriods;
                formattingKey = "Final" + (formattingPeriod > 1 ? "Multi" : "") + "Overtime";
            }
            string sectionKey = "BasketballPeriodFormatting";
            string propertyKey = $"{formattingKey}{style}Style";
            var formattingStyle = GetProperty<string>(sectionKey, propertyKey);
            return Formatting.FormatOrdinal(formattingStyle, formattingPeriod);
        }

        public string FormatPeriodState(string style, GameData gameData, bool includeGameClock)
        {
            if (gameData == null)
            { return null; }
            // The in-progress check runs before the final check. A game that is neither in
            // progress nor final shows its scheduled start time.
            if (gameData.IsInProgress)
            { return FormatPeriod(style, gameData, includeGameClock); }
            else if (gameData.IsFinal)
            { return FormatFinal(style, gameData); }
            else
            { return FormatStartTime(gameData); }
        }

        public string FormatGameClock(GameData gameData)
        {
            if (gameData == null)
            { return null; }
            return Formatting.FormatClock(gameData.GameClock);
        }

        /// <summary>
        /// A value of exactly 0 shows the configured leader text. Other values are formatted with
        /// the configured numeric format, and a literal ".5" is then replaced by the half-game
        /// string. For 3.5 with the format "0.0", "3.5" becomes "3" followed by that string. Any
        /// exception from the lookups or the formatting falls back to the placeholder.
        /// </summary>
        public string FormatStandingsGameBehind(double? gamesBehind)
        {
            if (gamesBehind == null)
            { return FormattingManager.Instance.NullValuePlaceholder; }
            else if (gamesBehind == 0)
            { return GetProperty<string>("BasketballStandings", "StandingsLeaderGamesBehind"); }
            else
            {
                try
                {
                    var gamesBehindFormat = GetProperty<string>("BasketballStandings", "StandingsGamesBehind");
                    string halfString = GetProperty<string>("BasketballStandings", "StandingsHalfGame");

                    var gamesBehindText = gamesBehind.Value.ToString(gamesBehindFormat);
                    gamesBehindText = gamesBehindText.Replace(".5", halfString);
                    return gamesBehindText;
                }
                catch (Exception)
                {
                    return FormattingManager.Instance.NullValuePlaceholder;
                }
            }
        }

        public string FormatStat(string style, double value)
        {
            // A null style becomes an empty property key, so the lookup still runs instead of
            // building a key from null.
            return Formatting.FormatNumber(GetProperty<string>("BasketballStatsFormatting", style ?? ""), value);
        }

        public string FormatStatAverage(string style, double? value)
        {
            if (value == null)
            {
                return FormattingManager.Instance.NullValuePlaceholder;
            }
            // The key is the style followed by "AverageFormat", for example "PointsAverageFormat"
            // for the style "Points".
            return Formatting.FormatNumber(
                GetProperty<string>("BasketballStatsFormatting", style + "AverageFormat"),
                value.Value);
        }

        /// <summary>
        /// Null inputs give the shared placeholder, but a zero denominator gives "--". Example: 7
        /// of 10 gives 0.7, formatted with the style's PercentageFormat.
        /// </summary>
        public string FormatStatPercentage(string style, int? numerator, int? denominator)
        {
            if (numerator == null || denominator == null)
            { return FormattingManager.Instance.NullValuePlaceholder; }
            if (denominator == 0)
            { return "--"; }
            // The numerator is cast to double before dividing, which avoids integer division,
            // where 7/10 would be 0.
            var value = (double)numerator.Value / denominator.Value;
            return Formatting.FormatNumber(GetProperty<string>("BasketballStatsFormatting", style + "PercentageFormat"), value);
        }

        /// <summary>
        /// This overload takes a ratio that is already computed and reads the same PercentageFormat
        /// key.
        /// </summary>
        public string FormatStatPercentage(string style, double? value)
        {
            if (value == null)
            { return FormattingManager.Instance.NullValuePlaceholder; }
            return Formatting.FormatNumber(GetProperty<string>("BasketballStatsFormatting", style + "PercentageFormat"), value.Value);
        }

        /// <summary>
        /// A null value gives "-". Otherwise the configured MinutesTotalFormat picks the mode, and
        /// unknown values fall back to the m:s form. For 12 minutes 40 seconds, "mw" gives 12, "mn"
        /// gives 13 and "mr" gives 13.
        /// </summary>
        public string FormatMinutes(TimeSpan? minutes)
        {
            if (minutes == null)
            {
                return "-";
            }
            var propValue = GetProperty<string>("BasketballStatsFormatting", "MinutesTotalFormat");
            switch (propValue)
            {
                case "m:s":
                    return minutes.Value.ToMinutes();
                case "mw":
                    // Truncate to lower value.
                    return Math.Truncate(minutes.Value.TotalMinutes).ToString();
                case "mn":
                    // Ceiling to higher value.
                    return Math.Ceiling(minutes.Value.TotalMinutes).ToString();
                // Math.Round(double) rounds halves to even, so exactly 12.5 minutes shows 12.
                case "mr":
                    // Round to closest minute.
                    return Math.Round(minutes.Value.TotalMinutes).ToString();
            }
            return minutes.Value.ToMinutes();
        }

        /// <summary>
        /// The tokens {made} and {att} in the configured template are replaced. With
        /// "{made}-{att}", 5 and 9 give "5-9".
        /// </summary>
        public string FormatStatMadeAttempted(string style, int? made, int? attempted)
        {
            if (made == null || attempted == null)
            {
                return FormattingManager.Instance.NullValuePlaceholder;
            }
            var format = GetProperty<string>("BasketballStatsFormatting", style + "MadeAttemptedTotalFormat");
            format = format.Replace("{made}", made.ToString());
            format = format.Replace("{att}", attempted.ToString());
            return format;
        }

        public override string FormatStatCategory(IDataService dataService, string groupKey, string id, string property)
        {
            // Adds nothing to the base result.
            return base.FormatStatCategory(dataService, groupKey, id, property);
        }

        /// <summary>
        /// After the base formatting, and only for a basketball data service, {dayornight} is
        /// filled from the current game's scheduled time, with null passed when there is no current
        /// game. The season tokens are then filled from the service's season years.
        /// </summary>
        public override string FormatStatSplit(IDataService dataService, string groupKey, string id, string property)
        {
            var retVal = base.FormatStatSplit(dataService, groupKey, id, property);
            if (dataService is IBasketballDataService sportService)
            {
                var gameData = sportService.CurrentGameData;
                retVal = retVal.Replace("{dayornight}", FormattingManager.Instance.FormatDayOrNight(gameData?.ScheduledDateTime));
                retVal = SportFormatting.FormatSeasonYears(retVal, "season", sportService.SeasonYears);
            }
            return retVal;
        }
    }
}
