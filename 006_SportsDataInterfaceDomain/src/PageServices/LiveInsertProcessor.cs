using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.ScriptServices;
using SportsDataInterface.Domain.Tokens;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.PageServices
{
	public class LiveInsertProcessedEventArgs : EventArgs
	{
		public LiveInsertProcessedEventArgs(Page page, LiveInsertProcessorResult result)
		{
			this.Page = page;
			this.Results = result;
		}

		#region Properties
		public Page Page { get; }
		public LiveInsertProcessorResult Results { get; }
		#endregion
	}

	/// <summary>
	/// Processes live insert pages and uses the page's own LiveInsertPage as the page number.
	/// </summary>
	public class LiveInsertProcessor : BasePageProcessor, ILiveInsertProcessor
	{
		#region Methods
		public async Task<LiveInsertProcessorResult> ProcessAsync(Page page)
		{
			return await ProcessPagesAsync(page);
		}

		/// <summary>
		/// Target page and template are copied onto the result before fields are processed, so they
		/// are set even when the field map stays empty.
		/// </summary>
		private async Task<LiveInsertProcessorResult> ProcessPagesAsync(Page page)
		{
			// Build a list of tokenizers
			IEnumerable<TagTokenizer> tokenizers = GetTokenizers(page);

			// Create the response object
			var result = new LiveInsertProcessorResult();
			result.Page = page.LiveInsertPage;
			result.Template = page.LiveInsertTemplate;
			
			// Set the processors 'busy' state for use by the user interface
			// NOTE: we set this explicitly for client use because it needs to be set true before results are returned
			IsBusy = GetIsBusy(page);

			await ProcessPageAsync(result, tokenizers, page, page.LiveInsertPage);

			// Clear the processors 'busy' state for use by the user interface
			// NOTE: we set this explicitly for client use because it needs to be set false before results are returned
			IsBusy = false;

			return result;
		}
		#endregion
	}
}
