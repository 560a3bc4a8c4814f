/*
 * Runs a page test asynchronously and raises TestCompleted with the results. The console, wildcard
 * and page number settings report changes through INotifyPropertyChanged.
 */
using SportsDataInterface.Domain.Projects;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.PageServices
{
    public interface IPageTestService : INotifyPropertyChanged
    {
        event EventHandler<PageTestResultsEventArgs> TestCompleted;

        bool IsConsoleVisible { get; set; }

        bool ProcessPageWildcards { get; set; }

        string PageNumber { get; set; }

        Task RunTestAsync(Page page);
    }
}
