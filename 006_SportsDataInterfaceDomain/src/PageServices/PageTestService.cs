/*
 * Runs a request page processor for the configured page number and raises TestCompleted with each
 * resulting tab and value as a PageTestEntry. The three settings raise property notifications only
 * when their value actually changes.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SportsDataInterface.Domain.PageServices
{
	public class PageTestResultsEventArgs : EventArgs
	{
		public PageTestResultsEventArgs(IEnumerable<PageTestEntry> results)
		{
			this.Results = results;
		}

		#region Properties
		public IEnumerable<PageTestEntry> Results { get; }
		#endregion
	}

	public class PageTestService : BindableBase, IPageTestService
	{
		#region Fields
		private bool _isConsoleVisible = false;
		private bool _processPageWildcards = true;
		private string _pageNumber = String.Empty;
		#endregion

		#region Events
		public event EventHandler<PageTestResultsEventArgs> TestCompleted;
		#endregion

		#region Properties
		public bool IsConsoleVisible
		{
			get => _isConsoleVisible;
			set
			{
				if (_isConsoleVisible != value)
				{
					_isConsoleVisible = value;
					NotifyPropertyChanged("IsConsoleVisible");
				}
			}
		}

		public bool ProcessPageWildcards
		{
			get => _processPageWildcards;
			set
			{
				if (_processPageWildcards != value)
				{
					_processPageWildcards = value;
					NotifyPropertyChanged("ProcessPageWildcards");
				}
			}
		}

		public string PageNumber
		{
			get => _pageNumber;
			set
			{
				if (_pageNumber != value)
				{
					_pageNumber = value;
					NotifyPropertyChanged("PageNumber");
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// A processor is resolved fresh on every run, so no output from an earlier test carries
		/// over.
		/// </summary>
		public async Task RunTestAsync(Page page)
		{
			// Run the page processor
			IRequestPageProcessor pageProcessor = DependencyManager.Instance.ResolveInstance<IRequestPageProcessor>();
			// With ProcessPageWildcards on, only PageNumber is passed and the page argument is not
			// used. Otherwise both the page and the number are passed.
			var results = await (ProcessPageWildcards ? pageProcessor.ProcessAsync(PageNumber) : pageProcessor.ProcessAsync(page, PageNumber));

			// Build the result list for display on the client interface
			var testResults = results
				.Select(x => new PageTestEntry(x.Key, x.Value));

			// Notify clien test service has completed
			TestCompleted?.Invoke(this, new PageTestResultsEventArgs(testResults));
		}
		#endregion
	}
}
