using SportsDataInterface.Domain.Configuration;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SportsDataInterface.Domain.Utilities
{
    /// <summary>
    /// Text formatting shared by the formatting managers and tokenizers.
    /// </summary>
    public static class Formatting
    {
        /// <summary>
        /// Upper or lower case in the current culture; Normal, or null text, comes back unchanged.
        /// </summary>
        public static string FormatTextCaseStyle(string value, TextCaseStyle style)
        {
            if (value == null)
                return null;

            switch (style)
            {
                case TextCaseStyle.Upper:
                    return value.ToUpper();
                case TextCaseStyle.Lower:
                    return value.ToLower();
                default:
                    return value;
            }
        }

        /// <summary>
        /// Replaces the ordinal placeholders, which are case sensitive and none contains another: {n} the number,
        /// {nn} its ordinal, {NN} the ordinal in upper case, {nnn} the ordinal word, {NNN} the word in upper case.
        /// For example, 22 with "{n} / {nn} / {NNN}" gives "22 / 22nd / 22ND".
        /// </summary>
        public static string FormatOrdinal(string format, int value)
        {
            format = format.Replace("{n}", value.ToString());
            format = format.Replace("{nn}", value.Ordinalize());
            format = format.Replace("{NN}", value.Ordinalize().ToUpper());
            format = format.Replace("{nnn}", OrdinalToWord(value));
            format = format.Replace("{NNN}", OrdinalToWord(value).ToUpper());
            return format;
        }

        /// <summary>
        /// Words exist only for 1 to 10. Any other value falls back to the numeric form, so 11 gives "11th".
        /// </summary>
        public static string OrdinalToWord(int value)
        {
            switch (value)
            {
                case 1: return "First";
                case 2: return "Second";
                case 3: return "Third";
                case 4: return "Fourth";
                case 5: return "Fifth";
                case 6: return "Sixth";
                case 7: return "Seventh";
                case 8: return "Eighth";
                case 9: return "Ninth";
                case 10: return "Tenth";
                default: return value.Ordinalize();
            }
        }

        /// <summary>
        /// The number followed by its two-letter suffix, e.g. 22 gives "22nd".
        /// </summary>
        public static string Ordinalize(this int number) => number + OrdinalSuffix(number);

        /// <summary>
        /// "st", "nd", "rd" or "th". 11, 12 and 13, and likewise 111 or 212, take "th" even though they end in 1, 2
        /// or 3. A negative value leaves a negative remainder and so always takes "th".
        /// </summary>
        public static string OrdinalSuffix(int number)
        {
            if (((number % 100) >= 11) && ((number % 100) <= 13))
                return "th";

            switch (number % 10)
            {
                case 1: return "st";
                case 2: return "nd";
                case 3: return "rd";
                default: return "th";
            }
        }

        /// <summary>
        /// A game clock: minutes and seconds ("11:42") from one minute up, seconds and tenths ("42.5") below it.
        /// </summary>
        public static string FormatClock(TimeSpan clock)
        {
            if (clock < TimeSpan.FromMinutes(1))
                return (int)clock.TotalSeconds + "." + clock.Milliseconds / 100;

            return (int)clock.TotalMinutes + ":" + clock.Seconds.ToString("00");
        }

        /// <summary>
        /// Replaces the placeholder {clock} in the format with the formatted clock.
        /// </summary>
        public static string FormatClock(string format, TimeSpan clock) => format.Replace("{clock}", FormatClock(clock));

        /// <summary>
        /// In .NET custom formats, "%" multiplies the value by 100 and prints the sign. A doubled "%%" is reduced to
        /// one, so 0.456 with "0.0%%" gives "45.6%". A single "%" still scales the value but the sign is removed, so
        /// 0.456 with "0.0%" gives "45.6". A format that fails (or none) gives the plain value.
        /// </summary>
        public static string FormatNumber(string format, double value)
        {
            try
            {
                bool trimPercent = false;

                if (format.Contains("%%"))
                    format = format.Replace("%%", "%");
                else if (format.Contains("%"))
                    trimPercent = true;

                string text = value.ToString(format);
                return trimPercent ? text.Replace("%", "") : text;
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// A start time such as "7:10 PM".
        /// </summary>
        public static string FormatTime(DateTime value) => value.ToString("h:mm tt");

        /// <summary>
        /// The text without accents: "Dončić" gives "Doncic". Null stays null.
        /// </summary>
        public static string RemoveDiacritics(this string value)
        {
            if (value == null)
                return null;

            StringBuilder builder = new StringBuilder();
            foreach (char c in value.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    builder.Append(c);
            }
            return builder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The text with letters, digits and spaces only: "O'Neal Jr." gives "ONeal Jr". Null stays null.
        /// </summary>
        public static string RemoveSpecialChars(this string value)
        {
            if (value == null)
                return null;

            return new string(value.Where(c => char.IsLetterOrDigit(c) || char.IsWhiteSpace(c)).ToArray());
        }
    }
}
