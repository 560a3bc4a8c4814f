/*
 * Sets the inherited invalid-path value to the placeholder from FormattingManager.Instance, so
 * every tokenizer derived from this one shares that setting.
 */
using SportsDataInterface.Domain.Configuration;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Tokens
{
    public class BaseTokenizer : Tokenizer
    {
        public BaseTokenizer()
        {
            this.InvalidPathValue = FormattingManager.Instance.NullValuePlaceholder;
        }
    }
}
