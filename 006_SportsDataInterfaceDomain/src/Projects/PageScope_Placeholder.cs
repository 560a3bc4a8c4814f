/*
 * A plain holder pairing a page scope name with a string dictionary of its data.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Projects
{
    public class PageScope_Placeholder
    {
        public string PageScopeName { get; set; }

        public Dictionary<string, string> PageScopeData { get; set; }
    }

}
