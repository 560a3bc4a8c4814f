/*
 * Exposes a stat filter element's chosen categories and split as tokens. The base reads
 * StatFilterState data once in its constructor. "selected" names resolve to category names as
 * plain text. "selectedcategory" names and "selectedsplit" resolve to child tokenizers. Each child
 * takes the parent's formatting manager and format group plus the element's data service, and
 * formats the category or split id in the Full, Short or Custom1 to Custom3 style. Subclasses
 * choose the format groups and the formatting manager.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Common.Tokens
{
    public abstract class BaseStatFilterTokenizer : BaseTokenizer, IStatFilterTokenizer
    {
        public BaseStatFilterTokenizer(UserElement userElement)
        {
            UserElement     = userElement;
            // A state that is not a StatFilterState leaves State and StateData null. Then count
            // reads "0", split returns the invalid-path value and both arrays are empty.
            State           = userElement?.State as StatFilterState;
            StateData       = State?.GetData();
        }

        public UserElement UserElement { get; }
        public StatFilterState State { get; }
        public StatFilterState.Data StateData { get; }

        [TokenValue("count")]
        public string Count => StateData?.SelectedCategories.Count.ToString() ?? "0";

        [TokenValue("split")]
        public string Split => StateData?.SelectedSplit?.Name ?? InvalidPathValue;

        [TokenArray(@"selected", @"^selected(?'index'\d+)$", TokenType.Text)]
        public string SelectedCategoriesArray(System.Text.RegularExpressions.Match match)
        {
            if (StateData == null)
                return null;

            // Indices are 1-based, so selected1 maps to SelectedCategories[0]; zero or any number
            // past the count returns null.
            int index = int.Parse(match.Groups["index"].Value);
            if ((index < 1) || (index > StateData.SelectedCategories.Count))
                return null;

            return  StateData.SelectedCategories[index-1].Name;
        }

        [TokenArrayElements(@"selected")]
        public IEnumerable<string> GetSelectedCategoriesArrayElements()
        {
            if (StateData == null)
                yield break;

            // Yields selected1 to selectedN, which are the names SelectedCategoriesArray accepts.
            for (int i=1; i <= StateData.SelectedCategories.Count; i++)
            {
                yield return $"{@"selected"}{i:0}";
            }
        }

        [TokenArray(@"selectedcategory", @"^selectedcategory(?'index'\d+)$", TokenType.Other)]
        public StatFilterCategoryTokenizer CategoriesArray(System.Text.RegularExpressions.Match match)
        {
            if (StateData == null)
                return null;

            int index = int.Parse(match.Groups["index"].Value);
            if ((index < 1) || (index > StateData.SelectedCategories.Count))
                return null;

            // Uses the same 1-based indexing as the "selected" array. Passing this tokenizer gives
            // the child its formatting manager, category format group and the element's data
            // service.
            return new StatFilterCategoryTokenizer(this, StateData.SelectedCategories[index-1]);
        }

        [TokenArrayElements(@"selectedcategory")]
        public IEnumerable<string> GetCategoriesArrayElements()
        {
            if (StateData == null)
                yield break;

            for (int i=1; i <= StateData.SelectedCategories.Count; i++)
            {
                yield return $"{@"selectedcategory"}{i:0}";
            }
        }

        [TokenObject("selectedsplit")]
        public StatFilterSplitTokenizer SelectedSplit => (StateData?.SelectedSplit == null) ? null : new StatFilterSplitTokenizer(this, StateData.SelectedSplit);

        [TokenObject("sources")]
        public StatFilterSourcesTokenizer Sources => new StatFilterSourcesTokenizer(this, UserElement, State, StateData);

        /// <summary>
        /// Category tokenizers pass the first group name to the formatting manager, and split
        /// tokenizers pass the second.
        /// </summary>
        public abstract string StatCategoryFormatGroup { get; }
        public abstract string StatSplitFormatGroup { get; }
        public abstract SportFormattingManager FormattingManager { get; }
    }

    public class StatFilterCategoryTokenizer : BaseTokenizer
    {
        /// <summary>
        /// Copies what it needs from the parent once. The data service is null if the element, its
        /// state or the page service is missing.
        /// </summary>
        public StatFilterCategoryTokenizer(IStatFilterTokenizer tokenizer, StatFilterCategory category)
        {
            Category = category;
            FormattingManager = tokenizer.FormattingManager;
            FormatGroup = tokenizer.StatCategoryFormatGroup;
            DataService = tokenizer.UserElement?.State?.PageService?.DataService;
        }

        public StatFilterCategory Category { get; }
        public SportFormattingManager FormattingManager { get; }
        public string FormatGroup { get; }
        public IDataService DataService { get; }

        [TokenValue("tag")]
        public string Tag => Category.Name;

        /// <summary>
        /// Every style token calls FormatStatCategory with the same data service, group and
        /// category id; only the style name differs.
        /// </summary>
        [TokenValue("full")]
        public string Full => FormattingManager.FormatStatCategory(DataService, FormatGroup, Category.Id, "Full");

        [TokenValue("short")]
        public string Short => FormattingManager.FormatStatCategory(DataService, FormatGroup, Category.Id, "Short");

        [TokenValue("custom1")]
        public string Custom1 => FormattingManager.FormatStatCategory(DataService, FormatGroup, Category.Id, "Custom1");

        [TokenValue("custom2")]
        public string Custom2 => FormattingManager.FormatStatCategory(DataService, FormatGroup, Category.Id, "Custom2");

        [TokenValue("custom3")]
        public string Custom3 => FormattingManager.FormatStatCategory(DataService, FormatGroup, Category.Id, "Custom3");
    }

    public class StatFilterSplitTokenizer : BaseTokenizer
    {
        /// <summary>
        /// Works like the category tokenizer, but takes the split format group and formats through
        /// FormatStatSplit with the split's id.
        /// </summary>
        public StatFilterSplitTokenizer(IStatFilterTokenizer tokenizer, StatFilterSplit split)
        {
            Split = split;
            FormattingManager = tokenizer.FormattingManager;
            FormatGroup = tokenizer.StatSplitFormatGroup;
            DataService = tokenizer.UserElement?.State?.PageService?.DataService;
        }

        public StatFilterSplit Split { get; }
        public SportFormattingManager FormattingManager { get; }
        public string FormatGroup { get; }
        public IDataService DataService { get; }

        [TokenValue("tag")]
        public string Tag => Split.Name;

        [TokenValue("full")]
        public string Full => FormattingManager.FormatStatSplit(DataService, FormatGroup, Split.Id, "Full");

        [TokenValue("short")]
        public string Short => FormattingManager.FormatStatSplit(DataService, FormatGroup, Split.Id, "Short");

        [TokenValue("custom1")]
        public string Custom1 => FormattingManager.FormatStatSplit(DataService, FormatGroup, Split.Id, "Custom1");

        [TokenValue("custom2")]
        public string Custom2 => FormattingManager.FormatStatSplit(DataService, FormatGroup, Split.Id, "Custom2");

        [TokenValue("custom3")]
        public string Custom3 => FormattingManager.FormatStatSplit(DataService, FormatGroup, Split.Id, "Custom3");
    }
}
