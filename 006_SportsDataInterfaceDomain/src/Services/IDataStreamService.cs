/*
 * Declares one parameterless Start method that returns nothing and reports no completion.
 */
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Services
{
    public interface IDataStreamService
    {
        void Start();
    }
}
