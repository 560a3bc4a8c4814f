/*
 * Runs one GraphQL query asynchronously for a page number and templates.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SportsDataInterface.Plugins.OnAir.Services
{
    public interface IGraphQLQueryService
    {
        Task<GraphQLQueryResponse> ExecuteQuery(string pageNumber, IEnumerable<string> templates);
    }
}
