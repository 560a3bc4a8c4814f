/*
 * Pairs each page context with the page service that supplied it for display labels, and keeps one
 * lazily built, static list of these pairs. The list is filled on the first read of ViewModels by
 * asking PageServiceManager for its services and each service for its contexts. Later reads reuse
 * that list, so contexts reported afterwards do not appear in it.
 */
using SportsDataInterface.Domain.PageServices;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class PageContextViewModel : BaseViewModel
    {
        public PageContextViewModel(IPageService service, PageContextInfo context)
        {
            Service = service;
            Context = context;
        }

        public IPageService Service { get; }
        public PageContextInfo Context { get; }

        public string Label
        {
            get
            {
                if (Context == null)
                    return "?";
                // Example: Group "Football" and Label "Scores" give "Football : Scores"; an empty
                // Group gives just "Scores".
                return (!string.IsNullOrEmpty(Context.Group) ? Context.Group + " : " : string.Empty) + Context.Label;
            }
        }

        /// <summary>
        /// Uses the service name in place of the group, e.g. service "Stats" and label "Scores"
        /// give "Stats: Scores".
        /// </summary>
        public string FullName => Service.Name + ": " + Context.Label;
    }

    public static class PageContextViewModels
    {
        private static List<PageContextViewModel> _viewModels = null;

        /// <summary>
        /// Built on first access and then cached in the static field for all later calls.
        /// </summary>
        public static IEnumerable<PageContextViewModel> ViewModels => _viewModels ?? (_viewModels = GetPageContextViewModels());

        public static PageContextViewModel GetViewModel(PageContextInfo contextInfo)
        {
            // Matches with the == operator on PageContextInfo and returns null when no pair
            // matches.
            return ViewModels.FirstOrDefault(x => x.Context == contextInfo);
        }

        private static List<PageContextViewModel> GetPageContextViewModels()
        {
            var result = new List<PageContextViewModel>();
            var services = PageServiceManager.Instance.GetPageServices();
            foreach (var service in services)
            {
                var contexts = service.GetPageContexts();
                foreach (var context in contexts)
                {
                    result.Add(new PageContextViewModel(service, context));
                }
            }
            return result;
        }
    }
}
