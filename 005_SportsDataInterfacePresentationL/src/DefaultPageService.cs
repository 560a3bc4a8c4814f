/*
 * Provides the built-in "Default" page service. It registers a "None" page context and three user
 * element kinds (note, option and option group), each tying together its property, state, control,
 * editor and tokenizer types. Page context data for this service is a DefaultPageContextData whose
 * token prefix is always empty, and the service exposes no data service.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Presentation.Common.UserControls;
using SportsDataInterface.Presentation.Common.Views.UserElements;

namespace SportsDataInterface.Presentation.Launcher
{
	public class DefaultPageContextData : PageContextData
	{
		public DefaultPageContextData(IPageService pageService) : base(pageService)
		{
		}

		/// <summary>
		/// Returns the empty string for every field index, so tokens for this context get no
		/// prefix.
		/// </summary>
		public override string GetTokenPrefix(int fieldIndex)
		{
			return string.Empty;
		}
	}

	public class DefaultPageService : PageService
	{
        public DefaultPageService() {

            // GetDefaultPageContextData is passed as the factory for this context's data.
            RegisterPageContext("None", "", "None", typeof(PageProperties), typeof(SinglePageEditorControl), GetDefaultPageContextData);

            // Register UserElements
            RegisterUserElement("Note", "note", "Note", typeof(EditableNoteProperties), typeof(EditableNoteState), typeof(EditableNoteControl), typeof(EditableNoteEditorControl), typeof(EditableNoteTokenizer));
            RegisterUserElement("Option", "option", "Option", typeof(OptionProperties), typeof(OptionState), typeof(OptionControl), typeof(OptionEditorControl), typeof(OptionTokenizer));
            RegisterUserElement("OptionGroup", "options", "Option Group", typeof(OptionGroupProperties), typeof(OptionGroupState), typeof(OptionGroupControl), typeof(OptionGroupEditorControl), typeof(OptionGroupTokenizer));
		}

        /// <summary>
        /// Ignores both the page and the match, returning a new context bound to this service on
        /// each call.
        /// </summary>
        protected PageContextData GetDefaultPageContextData(SportsDataInterface.Domain.Projects.Page page, PageNumberMatch match)
        {
            return new DefaultPageContextData(this);
        }

        public override string Id
        {
            // A constant identifier, the same on every run.
            get { return "24bb3c47-cea2-4090-a299-b19e5e10563b"; }
        }

        public override string Name
        {
            get { return "Default"; }
        }

        public override IDataService DataService
        {
            // This service has no data service, so callers receive null.
            get { return null; }
        }
    }
}
