using SportsDataInterface.Domain.Configuration;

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
    }
}
