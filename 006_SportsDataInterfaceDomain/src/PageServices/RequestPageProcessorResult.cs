using SportsDataInterface.Domain.Projects;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Result instance of a request page processor. The key/value
    /// pair represents the tag name and expanded value.
    /// </summary>
    public class RequestPageProcessorResult : Dictionary<string, string>
    {

    }
}
