/*
 * Declares one awaitable operation that takes a remote path and a local path and returns a Task
 * with no result.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Projects;
using System.Threading.Tasks;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Services
{
    public interface IUpdateService
    {
        Task UpdateLocalFileAsync(string remotePath, string localPath);
    }
}
