/*
 * Gives performance tokenizers a base whose Lookup returns the inherited invalid-path value for
 * any name, so subclasses override it to resolve their own tokens.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Common.Tokens
{
    public abstract class BasePerformanceTokenizer : BaseTokenizer
    {
        #region Base Performance Tokens

        public virtual string Lookup(string name) => InvalidPathValue;

        #endregion
    }
}
