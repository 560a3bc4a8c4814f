/*
 * Holds the tab values that answer one request. Each incoming value is copied into a new
 * CgTabValue held in the response's own list. Append merges another response in, and a name
 * already present takes the incoming value.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.CgServices
{
    public class CgResponse
    {
        private List<CgTabValue> _tabValues = new List<CgTabValue>();

        public CgResponse(CgRequest request, IEnumerable<CgTabValue> tabValues)
        {
            Request = request;
            foreach (CgTabValue tabValue in tabValues)
            {
                _tabValues.Add(new CgTabValue(tabValue.Name, tabValue.Value));
            }
        }

        public CgResponse(CgRequest request)
        {
            Request = request;
        }

        public void Append(CgResponse response)
        {
            foreach (CgTabValue tabValue in response.TabValues)
            {
                // Every entry with that name is removed before the add, so names stay unique and
                // the later response wins; the replaced entry moves to the end of the list.
                _tabValues.RemoveAll(x => x.Name == tabValue.Name);
                _tabValues.Add(new CgTabValue(tabValue.Name, tabValue.Value));
            }
        }

        public CgRequest Request { get; }
        public IEnumerable<CgTabValue> TabValues { get { return _tabValues; } }
    }
}
