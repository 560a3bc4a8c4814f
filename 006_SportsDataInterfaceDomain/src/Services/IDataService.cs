/*
 * Describes a data service by read-only Name and Namespace strings plus the Tokenizer it exposes
 * as DataTokenizer.
 */
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Services
{
    public interface IDataService
    {
        string Name
        {
            get;
        }

        string Namespace
        {
            get;
        }

        Tokenizer DataTokenizer
        {
            get;
        }
    }
}
