/*
 * Shared page processor contract: a busy flag with a change event, and a lookup of root tag
 * objects for a field index, optionally for a given page number.
 */
using System;
using System.Threading.Tasks;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.PageServices
{
    public interface IPageProcessor
    {
        event EventHandler IsBusyChanged;

        bool IsBusy { get; }

        Task<System.Collections.Generic.IEnumerable<TagObject>> GetRootTagObjectsAsync(Page page, Field field, int fieldIndex, string pageNumber = null);
    }
}
