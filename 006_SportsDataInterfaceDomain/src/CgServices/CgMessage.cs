/*
 * Holds a page, a template and a list of tab values for one CG message. The constructor builds a
 * fresh CgTabValue from each input's Name and Value, so the message keeps its own list.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.CgServices {
    public class CgMessage {
        public CgMessage(string page, string template, IEnumerable<CgTabValue> tabValues) {
            this.Page = page;
            this.Template = template;

            // A null tabValues throws here, because foreach needs a sequence.
            foreach (var tabValue in tabValues) {
                _tabValues.Add(new CgTabValue(tabValue.Name, tabValue.Value));
            }
        }

        public string Page { get; }
        public string Template { get; }

        public IEnumerable<CgTabValue> TabValues => _tabValues;

        private List<CgTabValue> _tabValues = new List<CgTabValue>();
    }
}
