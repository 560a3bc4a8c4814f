/*
 * Turns a player's roster data into text tokens: name forms with or without name formatting,
 * accents or special characters, initials, jersey, positions, height, weight, birth date, age and
 * league. Either constructor copies the player's values into private fields once. Each token value
 * then passes through the inherited GetOverride with a key. The formatted names run the no-format
 * value through the global FormattingManager and pass the result through GetOverride again under a
 * second key.
 */
using System;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Utilities;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Common.Tokens
{
    public abstract class BasePlayerTokenizer : RosterEntityTokenizer
    {
        public BasePlayerTokenizer(IPlayer player) : base(player)
        {
            // Every read is null-conditional, so a null player or null Metadata leaves the
            // affected fields null.
            _firstName      = player?.Metadata?.FirstName;
            _lastName       = player?.Metadata?.LastName;
            _jerseyNumber   = player?.Metadata?.JerseyNumber;
            _position       = player?.Position;
            _primaryPosition= player?.PrimaryPosition;
            _birthDate      = player?.Metadata?.BirthDate;
            _height         = player?.Metadata?.Height;
            _weight         = player?.Metadata?.Weight;
            _rosterName     = player?.RosterName;
        }

        /// <summary>
        /// Takes the same values directly from a roster player, and takes the league name from its
        /// roster.
        /// </summary>
        public BasePlayerTokenizer(IRosterPlayer player) : base(player)
        {
            _firstName      = player?.FirstName;
            _lastName       = player?.LastName;
            _jerseyNumber   = player?.JerseyNumber;
            _position       = player?.Position;
            _primaryPosition= player?.PrimaryPosition;
            _birthDate      = player?.BirthDate;
            _height         = player?.Height;
            _weight         = player?.Weight;
            _rosterName     = player?.Roster.Name;
        }

        //
        // FullName
        //
        [TokenValue("fullname.noformat")]
        public string FullNameNoFormat
        {
            get
            {
                string firstName = this.FirstNameNoFormat;
                string lastName = this.LastNameNoFormat;

                // A missing part makes the whole name null rather than half a name; for example
                // "Ann" and null give null, while "Ann" and "Lee" give "Ann Lee".
                if ((firstName == null) || (lastName == null))
                    return null;

                return firstName + " " + lastName;
            }
        }

        [TokenValue("fullname.noformat.noaccent")]
        public string FullNameNoFormatNoAccent => FullNameNoFormat.RemoveDiacritics();

        [TokenValue("fullname.noformat.nospecial")]
        public string FullNameNoFormatNoSpecial => FullNameNoFormat.RemoveSpecialChars();

        [TokenValue("fullname")]
        public string FullName
        {
            get
            {
                // Joins the formatted first and last names, so formatting is applied to each part
                // separately before they are joined.
                string firstName = this.FirstName;
                string lastName = this.LastName;

                if ((firstName == null) || (lastName == null))
                    return null;

                return firstName + " " + lastName;
            }
        }

        [TokenValue("fullname.noaccent")]
        public string FullNameNoAccent => FullName.RemoveDiacritics();

        [TokenValue("fullname.nospecial")]
        public string FullNameNoSpecial => FullName.RemoveSpecialChars();

        //
        // FirstName
        //
        string FirstNameFormatted => FormattingManager.Instance.FormatName("PlayerFirstName", FirstNameNoFormat);

        /// <summary>
        /// Its key is nameof(FirstName), "FirstName", while the firstname token below uses
        /// "FirstNameFormatted", so the raw and formatted values are looked up under different
        /// keys.
        /// </summary>
        [TokenValue("firstname.noformat")]
        public string FirstNameNoFormat => GetOverride(nameof(FirstName), _firstName);

        [TokenValue("firstname.noformat.noaccent")]
        public string FirstNameNoFormatNoAccent => FirstNameNoFormat.RemoveDiacritics();

        [TokenValue("firstname.noformat.nospecial")]
        public string FirstNameNoFormatNoSpecial => FirstNameNoFormat.RemoveSpecialChars();

        /// <summary>
        /// Formats the no-format value, which has already been looked up under "FirstName", and
        /// then looks the result up under "FirstNameFormatted".
        /// </summary>
        [TokenValue("firstname")]
        public string FirstName => GetOverride(nameof(FirstNameFormatted), FirstNameFormatted);

        [TokenValue("firstname.noaccent")]
        public string FirstNameNoAccent => FirstName.RemoveDiacritics();

        [TokenValue("firstname.nospecial")]
        public string FirstNameNoSpecial => FirstName.RemoveSpecialChars();

        //
        // FirstInitial
        //
        [TokenValue("firstinitial.noformat")]
        public string FirstInitialNoFormat => GetFirstInitial(FirstNameNoFormat);

        [TokenValue("firstinitial.noformat.noaccent")]
        public string FirstInitialNoFormatNoAccent => GetFirstInitial(FirstNameNoFormatNoAccent);

        /// <summary>
        /// Strips special characters after taking the initial, whereas the noaccent variant above
        /// takes the initial of a name that has already had its accents removed.
        /// </summary>
        [TokenValue("firstinitial.noformat.nospecial")]
        public string FirstInitialNoFormatNoSpecial => GetFirstInitial(FirstNameNoFormat).RemoveSpecialChars();

        [TokenValue("firstinitial")]
        public string FirstInitial => GetFirstInitial(FirstName);

        [TokenValue("firstinitial.nospecial")]
        public string FirstInitialNoSpecial => FirstInitial.RemoveSpecialChars();

        /// <summary>
        /// Accents are removed before taking the initial, so GetFirstInitial's length and dot
        /// checks see the stripped name.
        /// </summary>
        [TokenValue("firstinitial.noaccent")]
        public string FirstInitialNoAccent => GetFirstInitial(FirstNameNoAccent);

        //
        // LastName
        //
        string LastNameFormatted => FormattingManager.Instance.FormatName("PlayerLastName", LastNameNoFormat);

        /// <summary>
        /// Mirrors the first-name pair: lastname.noformat uses the key "LastName", and lastname
        /// uses "LastNameFormatted".
        /// </summary>
        [TokenValue("lastname.noformat")]
        public string LastNameNoFormat => GetOverride(nameof(LastName), _lastName);

        [TokenValue("lastname.noformat.noaccent")]
        public string LastNameNoFormatNoAccent => LastNameNoFormat.RemoveDiacritics();

        [TokenValue("lastname.noformat.nospecial")]
        public string LastNameNoFormatNoSpecial => LastNameNoFormat.RemoveSpecialChars();

        [TokenValue("lastname")]
        public string LastName => GetOverride(nameof(LastNameFormatted), LastNameFormatted);

        [TokenValue("lastname.noaccent")]
        public string LastNameNoAccent => LastName.RemoveDiacritics();

        [TokenValue("lastname.nospecial")]
        public string LastNameNoSpecial => LastName.RemoveSpecialChars();

        //
        // JerseyNumber
        //
        [TokenValue("jersey")]
        public string JerseyNumber => GetOverride("Jersey", _jerseyNumber);

        //
        // Alias
        //
        [TokenValue("alias")]
        public string Alias => GetOverride(nameof(Alias), JerseyNumber);

        //
        // PrimaryPosition
        //
        [TokenValue("primaryposition")]
        public string PrimaryPosition => GetOverride(nameof(PrimaryPosition), _primaryPosition);

        //
        // Position
        //
        [TokenValue("position")]
        public string Position => GetOverride(nameof(Position), _position);

        //
        // Height
        //
        string GetHeight()
        {
            // Height is treated as total inches. A null height compares false against 0, so null,
            // zero and negative values all give "-". For example, 74 gives feet 6 and inches 2, so
            // "6-2", and 74.5 gives "6-2.5".
            if (_height > 0)
            {
                var feet = Math.Truncate(_height.Value / 12);
                var inches = _height.Value % 12;
                return string.Format("{0}-{1}", feet, inches);
            }

            return "-";
        }

        [TokenValue("height")]
        public string Height => GetOverride(nameof(Height), GetHeight());

        //
        // Weight
        //
        private string GetWeight()
        {
            // Null, zero and negative weights give "-". Otherwise the double is written with
            // default formatting, so 205 gives "205".
            if (_weight > 0)
            {
                return string.Format("{0}", _weight.Value);
            }

            return "-";
        }

        [TokenValue("weight")]
        public string Weight => GetOverride(nameof(Weight), GetWeight());

        //
        // Age
        //
        private DateTime? GetActualBirthDate()
        {
            // Parses the birthdate token, which has already been through its lookup, rather than
            // the raw field.
            string birthDate = this.BirthDate;
            if (string.IsNullOrEmpty(birthDate))
                return null;

            // The pattern is unanchored, so text such as "1990-07-04T00:00" matches its leading
            // year-month-day part. An impossible month or day makes the DateTime constructor
            // throw, and the catch turns that into null.
            var birthDateRegularMatch = System.Text.RegularExpressions.Regex.Match(birthDate, "(?'year'\\d{4})\\-(?'month'\\d{1,2})\\-(?'day'\\d{1,2})");
            if (birthDateRegularMatch.Success)
            {
                int year  = Convert.ToInt32(birthDateRegularMatch.Groups["year"].Value);
                int month = Convert.ToInt32(birthDateRegularMatch.Groups["month"].Value);
                int day   = Convert.ToInt32(birthDateRegularMatch.Groups["day"].Value);

                try
                {
                    return new DateTime(year, month, day);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }

        private string GetAge()
        {
            DateTime? actualBirthDate = GetActualBirthDate();

            if (actualBirthDate == null)
            {
                return "-";
            }

            // Age is measured against the current local date.
            DateTime gameDateTime = DateTime.Now;

            // The difference in calendar years, less one when this year's birthday is still to come.
            int age = gameDateTime.Year - actualBirthDate.Value.Year;
            // For example, for a player born in September, a check made in March of a year 24
            // years later gives 24, which drops to 23 because that year's birthday is still ahead.
            if (gameDateTime.Date < actualBirthDate.Value.AddYears(age))
                age--;

            return string.Format("{0}", age);
        }

        [TokenValue("age")]
        public string Age => GetAge();

        //
        // BirthDate
        //
        [TokenValue("birthdate")]
        public string BirthDate => GetOverride(nameof(BirthDate), _birthDate);
        
        //
        // League
        //
        [TokenValue("league")]
        public string League => _rosterName;

        //
        // Private members
        //
        private string _firstName;
        private string _lastName;
        private string _jerseyNumber;
        private string _position;
        private string _primaryPosition;
        private string _birthDate;
        /// <summary>
        /// These are null when the source had no value; GetHeight and GetWeight render null the
        /// same as zero.
        /// </summary>
        private double? _height;
        private double? _weight;
        private string _rosterName;

        /// <summary>
        /// Null stays null and an empty string stays empty. Names shorter than three characters, or
        /// names already containing a dot, are returned whole, so "Jo" gives "Jo" and "J.R." gives
        /// "J.R.". Other names become the first character plus a dot, so "Anna" gives "A.".
        /// </summary>
        private string GetFirstInitial(string firstName)
        {
            if (firstName == null) return null;
            if (firstName.Length > 0)
            {
                if (firstName.Length < 3 || firstName.Contains("."))
                {
                    return firstName;
                }
                else
                {
                    return $"{firstName.Substring(0, 1)}.";
                }
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
