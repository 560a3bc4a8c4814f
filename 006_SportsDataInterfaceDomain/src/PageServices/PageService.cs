using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Services;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Provides base methods implementing IPageService, but also provides
    /// utility methods for allowing it's inheriting instances to implement
    /// more easily.
    /// 
    /// You are not required to inherit this class in order to implement
    /// an IPageService, however it will be semantatically shorter to do
    /// so because of this class's helper methods.
    /// </summary>
    public abstract class PageService : IPageService
    {
        //
        // The supported data services by this page service.
        //
        private Dictionary<string, PageContextInfo> _pageContextInfos = new Dictionary<string, PageContextInfo>();

        //
        // Supported variable names for use in userelement documents that contextual information
        // can be assigned to.
        //
        private List<LinkedReportVariable> _linkedReportVariables = new List<LinkedReportVariable>();

        //
        // The supported user element types.
        //
        private Dictionary<string, UserElementTypeDef> _userElementTypes = new Dictionary<string, UserElementTypeDef>();

        /// <summary>
        /// History of request pages, used in linking to know what the last requested page was.
        /// </summary>
        private static Dictionary<string, string> _requestPageHistory = new Dictionary<string, string>();

        /// <summary>
        /// The unique identifier of the page service.
        /// </summary>
        public abstract string Id { get; }

        /// <summary>
        /// The name of the page service.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// The data service that the page service is associated with.
        /// </summary>
        public abstract IDataService DataService { get; }

        /// <summary>
        /// Registers a page context with the IPageService.
        /// </summary>
        /// <param name="name">Page context name.</param>
        /// <param name="group">Page context group.</param>
        /// <param name="label">Page context label.</param>
        /// <param name="propertiesType">The type used for the page properties (must inherit PageProperties).</param>
        /// <param name="propertiesEditorType">The type used for the page properties editor view.</param>
        /// <param name="pageContextDataCallback">Callback used for when a page number is being processed to get context information to return to the page processor.  This must be supplied.</param>
        protected void RegisterPageContext(string name, string group, string label, Type propertiesType, Type propertiesEditorType, PageContextDataCallback pageContextDataCallback)
        {
            // Registering an existing name replaces the earlier context, so the last registration
            // wins.
            _pageContextInfos[name] = new PageContextInfo()
            {
                Name = name,
                Group = group,
                Label = label,
                PropertiesType = propertiesType,
                PropertiesEditorType = propertiesEditorType,
                PageContextDataCallback = pageContextDataCallback
            };
        }

        /// <summary>
        /// Registers a linked report variable with the IPageService.
        /// 
        /// The labels of any exposed page contexts will be presented in the context menu
        /// in section of related context names, and groups contained in each name that are
        /// inherited by the page service.
        /// 
        /// If a name, group and item all share the same value, no menu item will be
        /// presented for the name nor group.
        /// </summary>
        /// <param name="contextName">The name of the context containing the variable.</param>
        /// <param name="category">The variable category (i.e. "LinkData")</param>
        /// <param name="name">The variable name (i.e. "teamname1")</param>
        /// <param name="label">The variable label (i.e. "Team name 1")</param>
        protected void RegisterLinkedReportVariable(string contextName, string category, string name, string label, bool isArray)
        {
            // A variable is identified by category, context name and name; re-registering updates
            // its label and array flag in place.
            var variable = _linkedReportVariables.FirstOrDefault(x => x.Category == category && x.ContextName == contextName && x.Name == name);

            if (variable == null)
            {
                variable = new LinkedReportVariable()
                {
                    ContextName = contextName,
                    Name = name,
                    Category = category
                };

                _linkedReportVariables.Add(variable);
            }

            variable.Label = label;
            variable.IsArray = isArray;
        }

        /// <summary>
        /// Returns the page context defintion for the page service.
        /// </summary>
        /// <returns>Enumeration of page context infos</returns>
        public IEnumerable<PageContextInfo> GetPageContexts() => _pageContextInfos.Values;

        /// <summary>
        /// Called when the page processor has begun processing a page number.
        /// </summary>
        /// <returns>PageContextData results.</returns>
        public virtual PageContextMatchResult GetPageContextData(Page page, string pageNumber)
        {
            // A null page or empty number returns null without invoking any callback.
            if ((page == null) || (String.IsNullOrEmpty(pageNumber)))
                return null;

            //
            // Route request pages and ignore live inserts.
            //
            switch (page.Type)
            {
                case PageType.Request:
                    // Request pages need a context whose name was registered on this service.
                    if (page.Context == null)
                        return null;

                    break;

                case PageType.LiveInsert:
                    // Live inserts never yield context data here.
                    return null;

                case PageType.Linked:
                    // The linked number is matched against the single LinkedPageNumber mask with
                    // no block size, so wildcards and custom ranges apply but block limits don't.
                    var pageNumberMatch = PageNumberHelper.Match(pageNumber, 0, new string[] { page.LinkedPageNumber });

                    // A mismatch stops before the base page is looked up.
                    if (!pageNumberMatch.Success)
                        return null;

                    // Null when the linked page has no base id or no page with that id exists.
                    var baseRequestPage = PageServiceManager.Instance.GetLinkedBasePage(page);

                    //
                    // Check if the linked base page is the same page service.
                    //
                    if (baseRequestPage == null)
                        return null;

                    // History is static, so it is shared by every PageService instance. A base
                    // page that has never produced a valid match leaves the linked page
                    // unresolved.
                    if (!_requestPageHistory.TryGetValue(baseRequestPage.Id, out string requestPageNumber))
                        return null;

                    //
                    // Finally, get the base report context to mess about with.
                    //
                    var basepageService = PageServiceManager.Instance.GetPageService(baseRequestPage);

                    // The base page's service evaluates its remembered number, so the result,
                    // Match included, describes the base request page, not pageNumber.
                    if (basepageService != null)
                        return basepageService.GetPageContextData(baseRequestPage, requestPageNumber);

                    return null;
            }

            
            // Contexts registered on another service are not found here, giving null.
            if (!_pageContextInfos.TryGetValue(page.Context.Name, out PageContextInfo pageContextInfo))
                return null;

            //
            // Check if the page number is matched against the page number
            // mask for the page.
            //
            var blockSize = page.Properties.BlockSize;
            // Properties and its mask list must be non-null.
            var pageMasks = page.Properties.PageRangeMasks.Select(x => x.Mask);

            var match = PageNumberHelper.Match(pageNumber, blockSize, pageMasks);

            if (match.Success)
            {
                //
                // If we have a block size, enforce the validity of our block
                // value to the minimum and maximum block value of the page's
                // properties.
                //
                bool isValidBlock = (blockSize == 0);

                // Only a numeric block within MinimumBlockValue to MaximumBlockValue is valid.
                // With a range of 1 to 20 and block size 2, page 1225 is rejected. A negative
                // block size is never valid.
                if ((blockSize > 0) && int.TryParse(match.Block, out int intBlock))
                    isValidBlock = (intBlock >= page.Properties.MinimumBlockValue) && (intBlock <= page.Properties.MaximumBlockValue);

                // History is recorded only for request pages, after block validation and before
                // the callback, so linked pages see the last valid number.
                if (isValidBlock)
                {
                    //
                    // Save the history of request pages and the page numbers that were
                    // requested so that the linked report context can determine the
                    // previous request page and page number requested.
                    //
                    if (page.Type == PageType.Request)
                        _requestPageHistory[page.Id] = pageNumber;

                    //
                    // Get our context for the specific page instance.
                    //
                    var pageContextData = pageContextInfo.PageContextDataCallback.Invoke(page, match);

                    return new PageContextMatchResult(pageContextData, match);
                }
            }

            // Failed matches and out-of-range blocks both end here.
            return null;
        }

        /// <summary>
        /// Gets the linked report variables exposed by the page service.
        /// </summary>
        /// <param name="context">Report context used for processing a page number request.</param>
        /// <param name="category">The variable category to enumerate.</param>
        /// <returns>All supported linked report variables.</returns>
        public virtual IEnumerable<LinkedReportVariable> GetLinkedReportVariables(ReportExecutionContext context, string category)
        {
            // A null context, page or page context gives an empty list.
            Page page = context?.Page;
            List<LinkedReportVariable> variables = new List<LinkedReportVariable>();

            if (page?.Context != null)
            {
                // Only variables of the current page's context and the given category are
                // returned.
                variables.AddRange(_linkedReportVariables.Where(x => x.Category == category && x.ContextName == page.Context.Name));
            }

            return variables;
        }

        /// <summary>
        /// Returns all fields supported by the page processor.
        /// 
        /// The default behaviour does not implement any page processor fields.
        /// </summary>
        /// <returns>Returns all supported fields used by the page processor.</returns>
        public virtual IEnumerable<object> EvaluateVariable(string name) => Enumerable.Empty<object>();

        /// <summary>
        /// Utility method allowing the caller to return a list of objects without
        /// having to explicitly specify them as IEnumerable<object>
        /// </summary>
        /// <param name="entities">The entities to return as an IEnumerable<object>c</param>
        /// <returns>The supplied entities.</returns>
        protected virtual IEnumerable<object> CreateEntityList(params object[] entities) => entities;

        /// <summary>
        /// Registers a user element type for the page service.
        /// </summary>
        /// <param name="name">Unique name of the element type.</param>
        /// <param name="header">The header paint of the property editor view.</param>
        /// <param name="label">The friendly label of the element type (i.e. "Scoreboard").</param>
        /// <param name="propertiesType">The properties type, must inherit UserElementProperties.</param>
        /// <param name="stateType">The view state type, must inherit UserElementState.</param>
        /// <param name="viewType">The view type, typically the root of a control.</param>
        /// <param name="editorType">The editor type, usually a UserControl.</param>
        protected virtual void RegisterUserElement(string name, string header, string label, Type propertiesType, Type stateType, Type viewType, Type editorType, Type tokenizerType)
        {
            // Re-registering a name replaces the earlier definition; IsPresetFriendly is not set
            // here and stays false.
            _userElementTypes[name] = new UserElementTypeDef()
            {
                Name = name,
                Header = header,
                Label = label,
                PropertiesType = propertiesType,
                StateType = stateType,
                ViewType = viewType,
                EditorType = editorType,
                TokenizerType = tokenizerType
            };
        }

        /// <summary>
        /// Returns the user element type definition for the page service.
        /// </summary>
        /// <returns>User element type definitions.</returns>
        public IEnumerable<UserElementTypeDef> GetUserElements() => _userElementTypes.Values;
    }
}
