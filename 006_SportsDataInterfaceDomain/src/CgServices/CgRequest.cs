/*
 * Carries one parsed CG request: a page number, a template, numbered tabs and the raw request
 * text. CgRequestEventArgs wraps a request so that BaseCgService.HandleRequest can pass it to
 * subscribers.
 */
namespace SportsDataInterface.Domain.CgServices {
    using System;
    using System.Collections.Generic;

    public class CgRequest {
        public CgRequest(string pageNumber, string template, IEnumerable<string> tabs, string originalRequest) {
            this.OriginalRequest = originalRequest;

            this.PageNumber = pageNumber;
            this.Template = template;
            // Tabs are numbered from 0 in enumeration order, so tabs "A","B" become CgTab(0,"A")
            // and CgTab(1,"B").
            var i = 0;
            foreach(string tab in tabs){
                this._tabs.Add(new CgTab(i++, tab));
            }
        }

        /// <summary>
        /// With no template given, the page number doubles as the template, so ("12", tabs, raw)
        /// gives Template "12".
        /// </summary>
        public CgRequest(string pageNumber, IEnumerable<string> tabs, string originalRequest) : this(pageNumber, pageNumber, tabs, originalRequest){
            
        }

        public string PageNumber {
            get;
        }

        public string Template {
            get;
        }

        public IEnumerable<CgTab> Tabs => _tabs;

        public string OriginalRequest {
            get;
        }

        private List<CgTab> _tabs = new List<CgTab>();
    }

    public class CgRequestEventArgs : EventArgs {
        public CgRequestEventArgs(CgRequest request) {
            this.Request = request;
        }

        public CgRequest Request {
            get;
        }
    }
}
