/*
 * Downloads a remote file as text and writes it to a local path, replacing any existing contents
 * there.
 */
namespace SportsDataInterface.Presentation.Launcher
{
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;
    using SportsDataInterface.Domain.Services;

    public class SrdiUpdateService : IUpdateService
    {
        private const string UriPrefix = "https://downloads.example/dl/00000000-0000-0000-0000-000000000000";

        public async Task UpdateLocalFileAsync(string remotePath, string localPath)
        {
            // A path beginning with "/" is appended to UriPrefix. Any other value is used as the
            // full request URI.
            if (remotePath.StartsWith("/"))
                remotePath = UriPrefix + remotePath;

            using (HttpClient client = new HttpClient())
            {
                using (HttpResponseMessage response = await client.GetAsync(remotePath))
                {
                    // Raises exception for non-success codes
                    response.EnsureSuccessStatusCode();
                    string contents = await response.Content.ReadAsStringAsync();

                    // The local file is written only after the whole body has been read, so a
                    // failed request leaves it untouched.
                    using (StreamWriter sw = new StreamWriter(localPath))
                    {
                        sw.Write(contents);
                    }
                }
            }
        }
    }
}
