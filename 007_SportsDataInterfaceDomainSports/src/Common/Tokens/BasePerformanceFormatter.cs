/*
 * Gives sport-specific performance formatters a base whose Lookup returns the configured
 * null-value placeholder for every token name unless a subclass overrides it.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Services;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Common.Tokens
{
    public abstract class BasePerformanceFormatter
    {
        #region Base Performance Tokens

        public virtual System.String Lookup(System.String name) => FormattingManager.Instance.NullValuePlaceholder;

        #endregion
    }
}
