/*
 * Turns a page's fields into text values keyed by each field's resolved tab name. ProcessPageAsync
 * asks the page service for context data and an index offset, then runs or fetches linked reports
 * through GetReportResultsAsync. It then expands each field over its array indexes and builds a
 * TagContext for each one. ProcessField evaluates the field as an expression, a script, a custom
 * field script or a tag template, and every tag goes through ResolveTag. GetRootTagObjectsAsync
 * gathers the same tokenizer sources for a single field. IsBusy brackets report execution there
 * and raises IsBusyChanged only on real changes.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;
using SportsDataInterface.Domain.ScriptServices;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.PageServices
{
	public abstract class BasePageProcessor
	{
		#region Fields
		private bool _isBusy = false;
		#endregion

		/// <summary>
		/// The project manager is resolved once, here, and its project container is read by the
		/// report, script and busy-state lookups below.
		/// </summary>
		public BasePageProcessor()
		{
			this.ProjectManager = DependencyManager.Instance
				.ResolveInstance<Projects.IProjectManager>();
		}

		#region Events
		public event EventHandler IsBusyChanged;
		#endregion

		#region Properties
		public bool IsBusy
		{
			get => _isBusy;
			// The event fires only on an actual change, so setting true twice in a row notifies
			// once.
			protected set
			{
				if (_isBusy != value)
				{
					_isBusy = value;
					IsBusyChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		protected Projects.IProjectManager ProjectManager { get; }
		#endregion

		#region Methods
		/// <summary>
		/// Index placeholders are filled only for array-enabled fields, with the index zero-padded
		/// to the placeholder's width. For example, index 7 turns "&lt;##&gt;" into "07" and
		/// "&lt;###&gt;" into "007". A wider number is not cut, so 123 in "&lt;#&gt;" stays "123".
		/// No placeholder is a substring of another, so the order of the replacements does not
		/// matter.
		/// </summary>
		private string ProcessFieldIndexReplacement(Field field, string value, int index)
		{
			if (field.IsArrayEnabled)
			{
				StringBuilder result = new StringBuilder(value);
				result.Replace("<#>", index.ToString("0"));
				result.Replace("<##>", index.ToString("00"));
				result.Replace("<###>", index.ToString("000"));
				result.Replace("<####>", index.ToString("0000"));
				result.Replace("<#####>", index.ToString("00000"));
				return result.ToString();
			}

			return value;
		}


		/// <summary>
		/// True when any page links a report that runs on page read, which means
		/// GetReportResultsAsync will await a live report run. This is the value that
		/// LiveInsertProcessor and GetRootTagObjectsAsync copy into IsBusy.
		/// </summary>
		protected bool GetIsBusy(IEnumerable<Page> pages)
		{
			// Get a list of reports with AutoRefreshOnPageRead ON
			var reports = this.ProjectManager.ProjectContainer.ReportFolders
				.SelectMany(x => x.Reports)
				.Where(x => x.AutoRefreshOnPageRead);

			// Get all the linked report ids for the given pages
			var linkedReportIds = pages
				.SelectMany(x => x.LinkedReports)
				.Select(x => x.ReportId);

			// Find out if any of the reports are in the list of linked reports
			return reports
				.Any(x => linkedReportIds.Contains(x.Id));
		}

		protected bool GetIsBusy(Page page) => GetIsBusy(new Page[] { page });

		/// <summary>
		/// A tag of the form "namespace:name" is looked up first among this page's report results
		/// (keys such as "report1") and then among the tagged tokenizers. A report key therefore
		/// wins over a tokenizer with the same namespace. A bare tag is prefixed with the context
		/// token prefix, so prefix "Match" and tag "Score" become "Match.Score" and are read from
		/// the context tokenizer.
		/// </summary>
		protected virtual string ResolveTag(string tag, TagContext context)
		{
			// Placeholders are replaced before the namespace split, so "report1:Name<##>" at index
			// 3 looks up "Name03".
			tag = ProcessFieldIndexReplacement(context.Field, tag, context.FieldIndex);

			Tokenizer tokenizer = context.ContextTokenizer;
			string finalTag = tag;

			if (tag.Contains(":"))
			{
				var contentAndTag = tag.Split(':');
				string tokenNamespace = contentAndTag[0];
				finalTag = contentAndTag[1];

				if (context.ReportResults.TryGetValue(tokenNamespace, out ReportResultContainer resultContainer))
				{
					// A fresh report tokenizer is built for each tag, scoped to this field's
					// entities and index.
					tokenizer = resultContainer.Service.GetTokenizer(resultContainer.Result, context.Page, context.ContextFieldEntities, context.FieldIndex);
				}
				else
				{
					// No match leaves tokenizer null, which falls through to the null-value
					// placeholder below.
					tokenizer = context.Tokenizers
						.FirstOrDefault(x => x.TokenNamespace == tokenNamespace)?.Tokenizer;
				}
			}
			else if (!String.IsNullOrEmpty(context.ContextTokenPrefix))
			{
				finalTag = context.ContextTokenPrefix + "." + tag;
			}

			string result;
			if (tokenizer != null)
			{
				// Any failure inside a tokenizer becomes the placeholder, so one bad tag does not
				// abort the field or the page.
				try
				{
					result = tokenizer.GetValue(finalTag);
				}
				catch (Exception)
				{
					result = FormattingManager.Instance.NullValuePlaceholder;
				}
			}
			else
			{
				result = FormattingManager.Instance.NullValuePlaceholder;
			}

			return result;
		}

		/// <summary>
		/// The global tokenizer list is built in two parts. Only live insert pages add one
		/// tokenizer per user element whose type definition names a tokenizer type; that type is
		/// created by reflection with the user element as its constructor argument and is named
		/// after the element. Every plugin data service that has a data tokenizer then adds one,
		/// named by its namespace. A null page yields only the data service entries.
		/// </summary>
		protected static IEnumerable<TagTokenizer> GetTokenizers(Page page = null)
		{
			List<TagTokenizer> tokenizers = new List<TagTokenizer>();

			if (page != null && page.Type == PageType.LiveInsert)
			{
				// Add tokenizers for user elements that require it
				foreach (UserElement userElement in page.UserElements)
				{
					var userElementTypeDef = PageServiceManager.Instance.GetUserElementTypeDef(userElement);
					if (userElementTypeDef != null && userElementTypeDef.TokenizerType != null)
					{
						// The "as" cast gives null when the created object is not a Tokenizer, and
						// ResolveTag then returns the placeholder for that namespace.
						var tokenizer = new TagTokenizer(userElement.Name, Activator.CreateInstance(userElementTypeDef.TokenizerType, userElement) as Tokenizer);
						tokenizers.Add(tokenizer);
					}
				}
			}

			// Enable data feature tokenizers
			IEnumerable<IDataService> dataServices = PluginManager.Instance
				.GetFeaturesByType<IPluginDataService>()
				.Select(feature => feature.DataService);
			foreach (var dataService in dataServices)
			{
				if (dataService.DataTokenizer == null)
					continue;

				tokenizers.Add(new TagTokenizer(dataService.Namespace, dataService.DataTokenizer));
			}

			return tokenizers;
		}

		/// <summary>
		/// Linked reports are run in page order. Reports set to refresh on page read are awaited
		/// one at a time; the others use their latest stored result. Keys are numbered only for
		/// linked reports that yield a context, so with three links where the second gives none,
		/// the keys are "report1" and "report2". An empty dictionary comes back when nothing is
		/// linked.
		/// </summary>
		protected async Task<Dictionary<string, ReportResultContainer>> GetReportResultsAsync(Page page, PageContextData pageContextData)
		{
			// Execute all linked reports
			Dictionary<string, ReportResultContainer> reportResults = new Dictionary<string, ReportResultContainer>();
			if (page.LinkedReports.Count > 0)
			{
				var reports = this.ProjectManager.ProjectContainer.ReportFolders
					.SelectMany(x => x.Reports);

				int reportNumber = 1;
				foreach (LinkedReport linkedReport in page.LinkedReports)
				{
					// Build a report execution context for the linked report
					ReportExecutionContext context = ReportExecutionContext.FromLinkedReport(linkedReport, pageContextData);
					if (context != null)
					{
						IReportService service = ReportServiceManager.Instance.GetReportService(context.Report);

						ReportResult result;
						if (context.Report.AutoRefreshOnPageRead)
						{
							result = await ReportServiceManager.Instance.RunReportAsync(context);
						}
						else
						{
							// Get the latest result for the linked report
							result = ReportServiceManager.Instance.GetReportResult(context.Report);
						}

						// These keys are the namespaces that ResolveTag matches before a colon,
						// such as "report2:Total".
						reportResults[String.Format("report{0}", reportNumber++)] = new ReportResultContainer(context.Report, result, service);
					}
				}
			}

			return reportResults;
		}

		/// <summary>
		/// Expression and script fields expose ResolveTag to the script as the "$" object. Custom
		/// fields go to ProcessCustomField. Every other type treats Value as a tag template: either
		/// brace-delimited tags inside literal text, or a plain list of tags separated by spaces.
		/// </summary>
		protected string ProcessField(Page page, string pageNumber, Field field, int fieldIndex, TagContext context)
		{
			if (field.Type == FieldType.Expression)
			{
				Dictionary<string, BaseScriptObject> localContext = new Dictionary<string, BaseScriptObject>
				{
					{ "$", new TagScriptObject(context, ResolveTag) }
				};
				return ScriptServiceManager.Instance.EvaluateExpression(field.Expression, localContext);
			}
			else if (field.Type == FieldType.Script)
			{
				Dictionary<string, BaseScriptObject> localContext = new Dictionary<string, BaseScriptObject>
				{
					{ "$", new TagScriptObject(context, ResolveTag) }
				};
				return ScriptServiceManager.Instance.EvaluateScript(field.Script, localContext);
			}
			else if (field.Type == FieldType.CustomField)
			{
				return ProcessCustomField(field, context);
			}

			// The lazy match keeps "{Home} v {Away}" as two tags rather than one spanning both,
			// and the text between them is kept as written.
			string pattern = @"\{(?'tag'.*?)\}";
			if (Regex.IsMatch(field.Value, pattern))
			{
				return Regex.Replace(field.Value, pattern, match => ResolveTag(match.Groups["tag"].Value, context));
			}

			// Without braces every word is a tag. Empty pieces from repeated spaces are skipped
			// but kept, so the join restores the original spacing; "Home  Away" splits into
			// "Home", "", "Away".
			var tags = field.Value.Split(' ');
			for (var tagIndex = 0; tagIndex < tags.Length; tagIndex++)
			{
				if (String.IsNullOrEmpty(tags[tagIndex]))
					continue;

				tags[tagIndex] = ResolveTag(tags[tagIndex], context);
			}

			return String.Join(" ", tags);
		}

		/// <summary>
		/// The script is found by the field's CustomFieldId in any script folder. Each script
		/// argument takes its raw value from the field, is resolved as a tag when the argument
		/// marks it as one, and is then converted before being passed by name. A repeated argument
		/// name makes Dictionary.Add throw. A missing script gives the placeholder.
		/// </summary>
		protected string ProcessCustomField(Field field, TagContext context)
		{
			// Get the IName variables initialize in the script
			var localContext = new Dictionary<string, BaseScriptObject>
			{
				{ "$", new TagScriptObject(context, ResolveTag) }
			};

			// Get the custom field script
			var scripts = this.ProjectManager.ProjectContainer.ScriptFolders
				.SelectMany(p => p.Scripts);
			var script = scripts.FirstOrDefault(x => x.Id == field.CustomFieldId);

			// Get the value of the script by converting tags & script arguments using the field custom properties
			string result;
			if (script != null)
			{
				Dictionary<string, object> variables = new Dictionary<string, object>();
				foreach (ScriptArgument scriptArg in script.ScriptArguments)
				{
					string varValue = scriptArg.GetValue(field, script);

					if (scriptArg.IsTag(field))
					{
						varValue = ResolveTag(varValue, context);
					}

					variables.Add(scriptArg.Name, scriptArg.GetValue(varValue));
				}

				result = ScriptServiceManager.Instance.EvaluateScript(script.Code, variables, localContext);
			}
			else
			{
				result = FormattingManager.Instance.NullValuePlaceholder;
			}

			return result;
		}

		/// <summary>
		/// Output accumulates in pageProcessorResult, keyed by resolved tab. Fields that share a
		/// tab are concatenated in field order, and a tab already holding a value from an earlier
		/// call keeps it and gets appended to.
		/// </summary>
		protected async Task ProcessPageAsync(
			RequestPageProcessorResult pageProcessorResult,
			IEnumerable<TagTokenizer> tokenizers,
			Page page,
			string pageNumber)
		{
			PageContextData contextData = null;
			Tokenizer contextTokenizer = null;

			// Store the index offset of the mapped page for replacing field index numbers in the tab
			int fieldIndexOffset = 0;

			IPageService pageService = PageServiceManager.Instance.GetPageService(page);
			if (pageService != null)
			{
				// The context tokenizer is the global tokenizer whose namespace equals the page
				// service's data service namespace; it serves bare tags in ResolveTag.
				if (pageService.DataService != null)
					contextTokenizer = tokenizers.FirstOrDefault(x => x.TokenNamespace == pageService.DataService.Namespace)?.Tokenizer;

				PageContextMatchResult contextMatch = pageService.GetPageContextData(page, pageNumber);
				contextData = contextMatch?.ContextData;

				// Determine the fields that should be processed (i.e. all normal fields if there is no matched 'Field Processing' entity)
				if (contextMatch?.Match != null)
				{
					// The offset moves a mapped range past the earlier ones. If the largest field
					// index is 10 and CustomRangeIndex is 2, the offset is 20, so field index 3
					// becomes 23.
					if (contextMatch.Match.IsCustomRange)
					{
						// Determine the range of field has been mapped for the page
						// NOTE: index numbers do not increment perfectly when custom range data is entered so need to look at the fields for a full range
						int maximumFieldIndex = GetMaximumFieldIndex(page);

						// Determine the offset distance for field index numbers based on the type of context data and its index
						fieldIndexOffset = contextMatch.Match.CustomRangeIndex * maximumFieldIndex;
					}
				}
			}

			// Process normal pages if there is no valid matched context entity
			// NOTE: this is necessary when the user is enabling a 'normal' page
			if (page.Type == PageType.Request && contextData == null)
			{
				return;
			}

			if (page.Type == PageType.Linked && pageNumber != page.LinkedPageNumber)
			{
				// only process page when context is mapped to teporarily enable linked pages
				return;
			}

			// Execute all linked reports
			Dictionary<string, ReportResultContainer> reportResults = await GetReportResultsAsync(page, contextData);

			// One page tokenizer is shared by all fields of this run, while each field index gets
			// its own field tokenizer.
			PageTokenizer pageTokenizer = new PageTokenizer(page, pageNumber);

			foreach (Field field in page.Fields)
			{
				// A field without an array runs exactly once, at its own Index.
				int arrayStart = field.Index;
				int arrayCount = 1;
				int arrayIncrement = 1;

				if (field.IsArrayEnabled)
				{
					arrayStart = field.ArrayStart;
					arrayCount = field.ArrayCount;
					arrayIncrement = field.ArrayIncrement;
				}

				for (var i = 0; i < arrayCount; i++)
				{
					// ArrayStart 1, ArrayIncrement 2 and ArrayCount 3 give the indexes 1, 3 and 5.
					int fieldIndex = arrayStart + (arrayIncrement * i);

					// Calcuate new field index based on mapped page offset
					if (fieldIndex > 0)
					{
						fieldIndex += fieldIndexOffset;
					}

					// Resolving the tab per index gives array fields distinct outputs, so
					// "Name<##>" yields "Name01", "Name03" and so on.
					string fieldTab = ProcessFieldIndexReplacement(field, field.Tab, fieldIndex);

					FieldTokenizer fieldTokenizer = new FieldTokenizer(fieldTab, fieldIndex);

					// The first use of a tab seeds it with an empty string. Types not handled by
					// the switch still register their tab, with nothing appended.
					if (!pageProcessorResult.TryGetValue(fieldTab, out string value))
					{
						value = String.Empty;
						pageProcessorResult.Add(fieldTab, value);
					}

					switch (field.Type)
					{
						case FieldType.Text:
							value += ProcessFieldIndexReplacement(field, field.Value, fieldIndex);
							break;
						case FieldType.Tag:
						case FieldType.Expression:
						case FieldType.Script:
						case FieldType.CustomField:
							// Create tag tokenizer list
							List<TagTokenizer> tokenizerList = tokenizers.ToList();
							tokenizerList.Add(new TagTokenizer("page", pageTokenizer));
							tokenizerList.Add(new TagTokenizer("field", fieldTokenizer));

							// Create context for the field value script
							TagContext context = new TagContext(contextTokenizer, page, contextData, tokenizerList, reportResults, field, fieldTab, fieldIndex);

							value += this.ProcessField(page, pageNumber, field, fieldIndex, context);
							break;
					}

					// Strings are immutable, so the appended value must be written back under the
					// tab.
					pageProcessorResult[fieldTab] = value;
					value = null;
				}
			}
		}

		/// <summary>
		/// Builds the root tag sources available to one field: page context (only when a page
		/// number is given and the service finds context data), page, field, global tokenizers,
		/// then one entry per linked report result. Linked reports are executed here too, with
		/// IsBusy held true while an auto-refresh run is awaited.
		/// </summary>
		public async Task<IEnumerable<TagObject>> GetRootTagObjectsAsync(Page page, Field field, int fieldIndex, string pageNumber = null)
		{
			List<TagObject> tagObjects = new List<TagObject>();
			IEnumerable<object> fieldEntities = null;
			PageContextData pageContextData = null;

			// Normal, Future and Show Chase Graphics do not use context
			if (!String.IsNullOrEmpty(pageNumber))
			{
				// Create a page data tokenizer for the context 'Page' additional tokens
				IPageService pageService = PageServiceManager.Instance.GetPageService(page);
				if (pageService != null)
				{
					pageContextData = pageService.GetPageContextData(page, pageNumber)?.ContextData;
					if (pageContextData != null)
					{
						fieldEntities = pageContextData.GetFieldEntities(fieldIndex);

						// Add root page context tokenizer
						string tokenPath = pageContextData.GetTokenPrefix(fieldIndex);
						// The data tokenizer is narrowed to the context's token path; a null at
						// any step skips the page context entry.
						Tokenizer tokenizer = pageService.DataService?.DataTokenizer?.Get(tokenPath);
						if (tokenizer != null)
						{
							tagObjects.Add(new TagObject(tokenPath, "Page Context", tokenizer, false));
						}
					}
				}
			}

			// Add page and field tokenizers
			string fieldTab = ProcessFieldIndexReplacement(field, field.Tab, fieldIndex);
			tagObjects.Add(new TagObject("page", "Page", new PageTokenizer(page, pageNumber), true));
			tagObjects.Add(new TagObject("field", "Field", new FieldTokenizer(fieldTab, fieldIndex), true));
						
			// Add global tokenizers
			foreach (var globalTokenizer in GetTokenizers(page))
			{
				tagObjects.Add(new TagObject(globalTokenizer.TokenNamespace, "Global", globalTokenizer.Tokenizer, true));
			}
						
			// Load reports with desired results on page read
			var reports = this.ProjectManager.ProjectContainer.ReportFolders
				.SelectMany(x => x.Reports)
				.Where(x => x.AutoRefreshOnPageRead);
			var linkedReportIds = page.LinkedReports
				.Select(x => x.ReportId);

			// Get report results
			IsBusy = GetIsBusy(page);
			Dictionary<string, ReportResultContainer> reportResults = await GetReportResultsAsync(page, pageContextData);
			IsBusy = false;

			// Add report tokenizers
			foreach (var report in reportResults)
			{
				string name = report.Key;
				string reportName = report.Value.Report.Name;
				IReportService service = report.Value.Service;

				// fieldEntities is null when there is no context, so report tokenizers are then
				// built without field entities.
				tagObjects.Add(new TagObject(name, reportName, service.GetTokenizer(report.Value.Result, page, fieldEntities, fieldIndex), true));
			}

			return tagObjects;
		}

		/// <summary>
		/// Finds the highest field index on the page, taking the last element of each array.
		/// ArrayStart 1, ArrayCount 5 and ArrayIncrement 2 give 9; a plain field at Index 4 does
		/// not raise that. A page with no fields returns 0, which makes the offset 0.
		/// </summary>
		private int GetMaximumFieldIndex(Page page)
		{
			int result = 0;
			foreach (Field field in page.Fields)
			{
				if (field.IsArrayEnabled)
				{
					int arrayMaximumIndex = field.ArrayStart + ((field.ArrayCount - 1) * field.ArrayIncrement);
					result = Math.Max(result, arrayMaximumIndex);
				}
				else
				{
					result = Math.Max(result, field.Index);
				}
			}

			return result;
		}
		#endregion

		#region Helper Classes
		/// <summary>
		/// Keeps a report, its result and its service together so a tokenizer can be built later,
		/// per tag or per field, by calling Service.GetTokenizer.
		/// </summary>
		protected class ReportResultContainer
		{
			public ReportResultContainer(Report report, ReportResult result, IReportService service)
			{
				this.Report = report;
				this.Result = result;
				this.Service = service;
			}

			#region Properties
			public Report Report { get; }
			public ReportResult Result { get; }
			public IReportService Service { get; }
			#endregion
		}

		/// <summary>
		/// Per field-index state handed to ResolveTag. The token prefix and field entities are
		/// derived from the context data for this index and are null when there is no context data,
		/// which turns off prefixing of bare tags.
		/// </summary>
		protected class TagContext
		{
			public TagContext(Tokenizer contextTokenizer, Page page, PageContextData contextData, IEnumerable<TagTokenizer> tokenizers, Dictionary<string, ReportResultContainer> reportResults, Field field, string fieldTab, int fieldIndex)
			{
				this.ContextTokenizer = contextTokenizer;

				// Initialize page data context values
				this.ContextTokenPrefix = contextData != null ? contextData.GetTokenPrefix(fieldIndex) : null;
				this.ContextFieldEntities = contextData != null ? contextData.GetFieldEntities(fieldIndex) : null;

				this.Tokenizers = tokenizers;
				this.ReportResults = reportResults;
				this.Page = page;
				this.Field = field;
				this.FieldTab = fieldTab;
				this.FieldIndex = fieldIndex;
			}

			#region Properties
			public string ContextTokenPrefix { get; }
			public Tokenizer ContextTokenizer { get; }
			public IEnumerable<object> ContextFieldEntities { get; }
			public IEnumerable<TagTokenizer> Tokenizers { get; }
			public Dictionary<string, ReportResultContainer> ReportResults { get; }
			public Page Page { get; }
			public Field Field { get; }
			public string FieldTab { get; }
			public int FieldIndex { get; }
			#endregion
		}

		/// <summary>
		/// Lets scripts read tags through "$". Each key lookup calls the callback with the stored
		/// context, so a script's tags follow the same resolution rules as tag fields.
		/// </summary>
		protected class TagScriptObject : BaseScriptObject
		{
			public TagScriptObject(TagContext context, Func<string, TagContext, string> callback)
			{
				this.Context = context;
				this.Callback = callback;
			}

			#region Properties
			public TagContext Context { get; }
			public Func<string, TagContext, string> Callback { get; }
			#endregion

			#region Methods
			protected override string GetValue(string key) => Callback(key, Context);
			#endregion
		}

		/// <summary>
		/// Pairs a namespace with its tokenizer; the tokenizer may be null, and lookups against it
		/// then give the placeholder.
		/// </summary>
		protected class TagTokenizer
		{
			public TagTokenizer(string tokenNamespace, Tokenizer tokenizer)
			{
				this.TokenNamespace = tokenNamespace;
				this.Tokenizer = tokenizer;
			}

			#region Properties
			public string TokenNamespace { get; }
			public Tokenizer Tokenizer { get; }
			#endregion
		}
		#endregion
	}
}
