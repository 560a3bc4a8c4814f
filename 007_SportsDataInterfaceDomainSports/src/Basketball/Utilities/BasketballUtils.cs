/*
 * Orders basketball players by position and converts game-clock text into TimeSpan values.
 * PlayerPositionCompare reads each player's position through the GetProperty extension, so roster
 * overrides apply, then ranks it with GetPositionValue. ParseGameClock stands apart from the other
 * two.
 */
using System;
using System.Globalization;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Extensions;

namespace SportsDataInterface.Domain.Sports.Basketball.Utilities
{
    public static class BasketballUtils
    {
        /// <summary>
        /// Fits the Comparison&lt;IPlayer&gt; shape, where a negative result puts x first.
        /// PrimaryPosition is used first, and Position only when it is null or empty. Hyphens are
        /// stripped, so "G-F" ranks like "GF". Example: "PG" (100) against "SF" (300) returns a
        /// negative value.
        /// </summary>
        public static int PlayerPositionCompare(IPlayer x, IPlayer y)
        {
            string xPosition = x.GetProperty(nameof(x.PrimaryPosition));
            string yPosition = y.GetProperty(nameof(y.PrimaryPosition));
            if (string.IsNullOrEmpty(xPosition))
                xPosition = x.GetProperty(nameof(x.Position));
            if (string.IsNullOrEmpty(yPosition))
                yPosition = y.GetProperty(nameof(y.Position));

            // Set Values
            xPosition = (xPosition ?? string.Empty).Replace("-", "");
            // Equal positions, including two empty ones, are ordered by Id. The equality test is
            // case-sensitive, so "pg" and "PG" go to the rank lookup instead and tie there at 0.
            yPosition = (yPosition ?? string.Empty).Replace("-", "");

            // If they're equal then compare by ID
            if (xPosition == yPosition)
                return x.Id.CompareTo(y.Id);

            // Return Value
            return GetPositionValue(xPosition).CompareTo(GetPositionValue(yPosition));
        }

        /// <summary>
        /// Lower values sort first; matching ignores case. Example: "GF" (202) lands after "SG"
        /// (200) and before "SF" (300). Null, empty or unknown positions get int.MaxValue, so they
        /// sort after every known one, and two different unknown positions compare as equal.
        /// </summary>
        private static int GetPositionValue(string position)
        {
            if (!string.IsNullOrEmpty(position))
                switch (position.ToUpper())
                {
                    case "PG":
                        return 100;
                    case "SG":
                        return 200;
                    case "G":
                        return 201;
                    case "GF":
                        return 202;
                    case "GC":
                        return 203;
                    case "SF":
                        return 300;
                    case "PF":
                        return 400;
                    case "F":
                        return 401;
                    case "FG":
                        return 402;
                    case "FC":
                        return 403;
                    case "C":
                        return 500;
                    case "CG":
                        return 501;
                    case "CF":
                        return 502;
                }
            return int.MaxValue;
        }

        /// <summary>
        /// Accepts "m:ss" or bare seconds; e.g. "11:42.5" gives 702.5 seconds. Parts after a second
        /// colon are ignored, and an unparseable part counts as zero, so "5:xx" gives 300. Parsing
        /// uses the invariant culture.
        /// </summary>
        public static TimeSpan ParseGameClock(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return TimeSpan.Zero;

            value = value.Trim();

            double timeMinutes = 0, timeSeconds = 0;
            string[] parts = value.Split(':');
            // With a colon, only the first two parts count, so "1:" gives 60 seconds because the
            // empty seconds part fails to parse. Without a colon the whole string is seconds, so
            // "90" gives 90 seconds.
            if (parts.Length > 1)
            {
                if (!double.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out timeMinutes))
                    timeMinutes = 0;
                if (!double.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out timeSeconds))
                    timeSeconds = 0;
            }
            else
            {
                if (!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out timeSeconds))
                    timeSeconds = 0;
            }

            return TimeSpan.FromSeconds(timeSeconds + (timeMinutes * 60));
        }
    }
}
