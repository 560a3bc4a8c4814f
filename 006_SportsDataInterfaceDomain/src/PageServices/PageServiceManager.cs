using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.UserElements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.PageServices
{
    /// <summary>
    /// Process-wide registry reached through Instance. It holds manually registered services and
    /// the last live insert result per page.
    /// </summary>
    public class PageServiceManager
    {
        private static PageServiceManager _instance;

        //
        // List of registered page services.
        //
        private List<IPageService> _registeredPageServices = new List<IPageService>();

        //
        // Instances of all live insert processor results that have been created.
        //
        private Dictionary<Page, LiveInsertProcessorResult> _liveInsertProcessorResults = new Dictionary<Page, LiveInsertProcessorResult>();

        private PageServiceManager() { }

        public static PageServiceManager Instance
        {
            // Created on first access.
            get { return _instance ?? (_instance = new PageServiceManager()); }
        }

        /// <summary>
        /// Registers a page service.
        /// </summary>
        /// <param name="pageService">Page service to be registered.</param>
        public void RegisterPageService(IPageService pageService)
            => _registeredPageServices.Add(pageService);

        /// <summary>
        /// Returns the parent IPageService implementation of a specific page.
        /// </summary>
        /// <param name="page">Page object.</param>
        /// <returns>Instance of IPageService if found, otherwise null.</returns>
        public IPageService GetPageService(Page page)
        {
            // Linked pages resolve through their base page, so a missing base gives null.
            if ((page != null) && (page.Type == PageType.Linked))
            {
                //
                // Linked pages can refer base request pages for their internal logic, 
                // so we need to convert the page param to the linked base request page.
                //
                var basePage = GetLinkedBasePage(page);

                return GetPageService(basePage);
            }
            else if ((page != null) && (page.Context != null))
            {
                // Manual registrations come before plugin services in GetPageServices, so a manual
                // service shadows a plugin with the same Id.
                return GetPageServices().FirstOrDefault(service => service.Id == page.Context.ServiceId);
            }

            return null;       
        }

        /// <summary>
        /// Returns the parent IPageService implementation of a specific user element.
        /// </summary>
        /// <param name="userElement">The user element to lookup its registered page service.</param>
        /// <returns>The registered page service or null if not found.</returns>
        public IPageService GetPageService(UserElement userElement)
        {
            if (!String.IsNullOrEmpty(userElement?.ServiceId))
            {
                return GetPageServices().FirstOrDefault(service => service.Id == userElement.ServiceId);
            }

            return null;
        }

        /// <summary>
        /// Returns the base request page of a linked page.
        /// </summary>
        /// <param name="page">Linked page reference.</param>
        /// <returns>Page instance or null if not found.</returns>
        public Page GetLinkedBasePage(Page page)
        {
            // Only linked pages with a base page id are resolved; others give null.
            if (page == null || 
                (page.Type != PageType.Linked) ||
                String.IsNullOrEmpty(page.LinkedBasePageId))
                return null;

            // Resolved on every call. The first page with the id in any folder is returned,
            // whatever its type.
            var projectManager = DependencyManager.Instance.ResolveInstance<IProjectManager>();

            //
            // Get the base linked page, which is a *Request* / live insert page.
            //
            return projectManager.ProjectContainer.PageFolders.SelectMany(x => x.Pages).FirstOrDefault(x => x.Id == page.LinkedBasePageId);
        }

        /// <summary>
        /// Enumerates all page services, both plugin loaded an manually registered.
        /// </summary>
        /// <returns>All page services.</returns>
        public IEnumerable<IPageService> GetPageServices()
        {
            // Plugin services are fetched on every call and follow the manually registered ones.
            var pluginServices = PluginManager.Instance.GetFeaturesByType<IPluginPageService>().Select(feature => feature.PageService);
            return _registeredPageServices.Concat(pluginServices);
        }

        /// <summary>
        /// Returns a user element type definition for the supplied user element.
        /// </summary>
        /// <param name="userElement">A user element with a user defined page service id and user element type.</param>
        /// <returns>User element type definition, or null of not found.</returns>
        public UserElementTypeDef GetUserElementTypeDef(UserElement userElement)
        {
            IPageService pageService = GetPageService(userElement);

            if (pageService == null)
                return null;

            // Type names are compared with ordinal, case-sensitive equality.
            return pageService.GetUserElements().FirstOrDefault(x => x.Name == userElement.Type);
        }

        /// <summary>
        /// Returns an instance of UserElementProperties for the supplied user element.
        /// </summary>
        /// <param name="userElement">Userer element instance.</param>
        /// <returns>UserElementProperties instance or null if not found.</returns>
        public UserElementProperties GetUserElementProperties(UserElement userElement)
        {
            UserElementTypeDef typeDef = GetUserElementTypeDef(userElement);

            if (typeDef == null)
                return null;

            //
            // Create a properties object for the user element.
            //
            UserElementProperties properties = Activator.CreateInstance(typeDef.PropertiesType) as UserElementProperties;
            // PropertiesType needs a public parameterless constructor and must derive from
            // UserElementProperties, or this call fails.
            properties.Init();

            return properties;
        }

        /// <summary>
        /// Returns an instance of UserElementState for the supplied user element.
        /// </summary>
        /// <param name="userElement">User element instance.</param>
        /// <returns>UserElementProperties instance or null if not found.</returns>
        public UserElementState GetUserElementState(UserElement userElement)
        {
            IPageService pageService = GetPageService(userElement);

            if (pageService == null)
                return null;

            // The service is kept so it can be passed into the state constructor.
            var typeDef = pageService.GetUserElements().FirstOrDefault(x => x.Name == userElement.Type);

            if (typeDef == null)
                return null;

            // StateType needs a constructor taking the page service and the user element, in that
            // order, and must derive from UserElementState.
            UserElementState state = Activator.CreateInstance(typeDef.StateType, pageService, userElement) as UserElementState;
            state.ValidateProperties();

            return state;
        }

        /// <summary>
        /// Raised when a live insert has been processed by the system.
        /// </summary>
        public event EventHandler<LiveInsertProcessedEventArgs> LiveInsertProcessed;

        /// <summary>
        /// Returns the instance of last processed LiveInsertProcessorResult.
        /// </summary>
        /// <param name="page">Live insert page to check.</param>
        /// <returns>Page processor results last processed or null if not found.</returns>
        public LiveInsertProcessorResult GetLiveInsertProcessorResult(Page page)
        {
            // Results are keyed by the Page object; entries are replaced per page but never
            // removed here.
            if ((page != null) && 
                _liveInsertProcessorResults.TryGetValue(page, out LiveInsertProcessorResult result))
                return result;

            return null;
        }

        /// <summary>
        /// Asynchronously executes the page processor for the specified live insert.
        /// 
        /// Note this does not check if the page is a live insert, it is assumed the
        /// results *are* produced by the live insert page.
        /// </summary>
        /// <param name="page">Live insert page to be executed by the page processor.</param>
        public async Task ProcessLiveInsert(Page page)
        {
            // Resolved on each call.
            var processor = DependencyManager.Instance.ResolveInstance<ILiveInsertProcessor>();

            var results = await processor.ProcessAsync(page);
            // Stored before the event so handlers can read it through
            // GetLiveInsertProcessorResult. A throwing ProcessAsync leaves the previous result and
            // raises nothing.
            _liveInsertProcessorResults[page] = results;

            // Raised on whichever context the await resumed on.
            LiveInsertProcessed?.Invoke(this, new LiveInsertProcessedEventArgs(page, results));
        }
    }
}
