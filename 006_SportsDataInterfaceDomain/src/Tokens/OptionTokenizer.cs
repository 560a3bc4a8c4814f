/*
 * Exposes an option user element as tokens: the enabled flag as "1" or "0", and the configured
 * value string for the current flag.
 */
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.UserElements;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Tokens
{
    public class OptionTokenizer : BaseTokenizer
    {
        #region Constructor

        public OptionTokenizer(UserElement userElement)
        {
            this.State = userElement?.State as OptionState;
            this.Properties = userElement?.Properties as OptionProperties;
        }

        #endregion

        #region Properties

        public OptionState State { get; }

        public OptionProperties Properties { get; }

        /// <summary>
        /// Gives ValueTrue when enabled, and ValueFalse when disabled or when there is no state. It
        /// is null if the element has no OptionProperties. With default properties this is "1" or
        /// "0".
        /// </summary>
        [TokenValue("value")]
        public string Value { get { return this.State?.IsEnabled == true ? this.Properties?.ValueTrue : this.Properties?.ValueFalse; } }

        [TokenValue("enabled")]
        public string Enabled { get { return this.State?.IsEnabled == true ? "1" : "0"; } }

        #endregion
    }
}
