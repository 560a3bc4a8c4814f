/*
 * Parses game status and clock strings from the feed and derives an ordering for conferences and
 * divisions. Status and order lookups compare text after trimming and lowercasing, so case and
 * surrounding spaces don't matter. Each order method tries Id, then Name, then Alias, and the
 * first match decides.
 */
using System;
using System.Globalization;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;

namespace SportsDataInterface.Plugins.RenlavanNba.Infrastructure
{
    static class Helpers
    {
        /// <summary>
        /// True only for "closed" or "complete"; null, empty or any other status gives false.
        /// </summary>
        public static bool ParseIsFinal(string status)
        {
            if (string.IsNullOrEmpty(status))
                return false;

            status = status.Trim().ToLower();
            switch (status)
            {
                case "closed":
                case "complete":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for "inprogress" or "halftime". Every other value, including null or empty,
        /// gives false, so a status can be neither final nor in progress.
        /// </summary>
        public static bool ParseIsInProgress(string status)
        {
            if (string.IsNullOrEmpty(status))
                return false;

            status = status.Trim().ToLower();
            switch (status)
            {
                case "inprogress":
                case "halftime":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads "minutes:seconds" or bare seconds into a TimeSpan, turning blank input or any
        /// unparseable part into zero. Example: " 5:30.5" gives 5*60 + 30.5 = 330.5 seconds, and
        /// "45.2" gives 45.2 seconds. "1:02:03" reads only the first two parts, giving 62 seconds.
        /// </summary>
        public static TimeSpan ParseGameClock(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return TimeSpan.Zero;

            value = value.Trim();
            double minutes = 0d;
            double seconds = 0d;

            string[] parts = value.Split(new[] { ':' });
            if (parts.Length > 1)
            {
                // TryParse uses the invariant culture here, so a dot always marks fractional
                // seconds.
                if (!double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out minutes))
                    minutes = 0d;
                // Each side is parsed on its own, so if one fails the other still counts: "x:15"
                // gives 15 seconds.
                if (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    seconds = 0d;
            }
            else if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                seconds = 0d;
            }

            return TimeSpan.FromSeconds(seconds + (minutes * 60d));
        }

        /// <summary>
        /// Null becomes empty, so a missing Id, Name or Alias matches no case and the lookup falls
        /// through to the next switch.
        /// </summary>
        private static string FormatText(string property)
        {
            return (property ?? string.Empty).Trim().ToLower();
        }

        /// <summary>
        /// Hack together some sense of ordering because NBA.com doesn't provide any.
        /// </summary>
        public static int GetConferenceOrder(Conference conference)
        {
            // An Id match returns at once, before Name or Alias are looked at, even if they would
            // give a different order.
            switch (FormatText(conference?.Id))
            {
                // NBA
                case "3960cfac-7361-4b30-bc25-8d393de6f62f":
                // WNBA
                case "092510cf-3285-48bb-b831-40ac3608ca36":
                // NBDL
                case "02e1f608-b72d-484c-9fb3-c9df903bc54d":
                // IST
                case "aa94c231-e9c7-48ac-bcc4-99a0a9273f68":
                    return 0;

                // NBA
                case "7fe7e212-de01-4f8f-a31d-b9f0a95731e3":
                // WNBA
                case "d95b23c8-dee5-4142-ac4a-2b4ab05beebc":
                // NBDL
                case "5f80a599-e1c2-40c4-976f-b4145de0b58a":
                // IST
                case "1359451c-3a31-4a27-afca-214e3d391156":
                    return 1;
            }

            // Only full names are matched here; anything else falls through to the alias check.
            switch (FormatText(conference?.Name))
            {
                case "eastern conference":
                    return 0;

                case "western conference":
                    return 1;
            }

            // Aliases with -w, -ist or -dl suffixes share the order of the plain alias. Example:
            // with Id and Name unknown, alias " Western-IST " is formatted to "western-ist" and
            // returns 1.
            switch (FormatText(conference?.Alias))
            {
                case "eastern":
                case "eastern-w":
                case "eastern-ist":
                case "eastern-dl":
                    return 0;

                case "western":
                case "western-w":
                case "western-ist":
                case "western-dl":
                    return 1;
            }

            // A null conference, or one matching nothing, sorts at 0 together with the eastern
            // entries.
            return 0;
        }

        /// <summary>
        /// Hack together some semblance of ordering because NBA.com doesn't provide any.
        /// </summary>
        public static int GetDivisionOrder(Division division)
        {
            // Returns a division's position within its conference, 0 to 2. Each value is shared by
            // divisions of different conferences, such as "atlantic" and "northwest" both at 0.
            switch (FormatText(division?.Id))
            {
                // NBA - Atlantic
                case "582d6502-9a93-4a8d-8785-69374d732875":
                // WNBA - Atlantic
                case "12bf14ba-eb16-4c6f-8275-e801b6947c1e":
                // NBDL - Atlantic
                case "34643105-9549-4682-9801-fc72fb4880c4":
                // IST - Group A
                case "762583d9-37b2-476f-96f3-83f25bc5af42":
                    return 0;

                // NBA - Central
                case "f3aaf23a-1ceb-46ef-8fef-9403692e801b":
                // WNBA - Central
                case "f074cb3e-90cf-42e1-8067-cdbcd99ec230":
                // NBDL - Central
                case "0954ca9e-c42c-433f-beb1-1995616ed689":
                // IST - Group B
                case "aad39dce-313d-4c71-a536-e4695bf8c414":
                    return 1;

                // NBA - Southeast
                case "54dc7348-c1d2-40d8-88b3-c4c0138e085d":
                // WNBA - Southeast
                case "1d29f94c-9587-494b-a232-feb20a40eb4c":
                // NBDL - Southeast
                case "0890d46c-84fe-4f43-b162-f50ef5d92185":
                // IST - Group C
                case "b3d01544-8697-4013-ac3b-2bc985b2d0ba":
                    return 2;
            }

            // Group names are written with spaces, as in "east group a". The alias switch below
            // expects underscores instead, as in "east_group_a".
            switch (FormatText(division?.Name))
            {
                case "atlantic":
                case "northwest":
                case "east group a":
                case "west group a":
                    return 0;

                case "central":
                case "pacific":
                case "east group b":
                case "west group b":
                    return 1;

                case "southeast":
                case "southwest":
                case "east group c":
                case "west group c":
                    return 2;
            }

            // Alias is the last resort. A division matching none of the three switches returns 0
            // and ties with the first division.
            switch (FormatText(division?.Alias))
            {
                case "atlantic":
                case "northwest":
                case "east_group_a":
                case "west_group_a":
                    return 0;

                case "central":
                case "pacific":
                case "east_group_b":
                case "west_group_b":
                    return 1;

                case "southeast":
                case "southwest":
                case "east_group_c":
                case "west_group_c":
                    return 2;
            }

            // Default
            return 0;
        }
    }
}
