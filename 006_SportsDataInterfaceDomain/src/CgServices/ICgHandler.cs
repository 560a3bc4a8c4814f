/*
 * Contract for turning a CG request into a CG response asynchronously.
 */
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.CgServices
{
    public interface ICgHandler
    {
        Task<CgResponse> GetResponseAsync(CgRequest request);
    }
}
