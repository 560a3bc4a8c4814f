/*
 * Exposes stat filter results to the token system as a three-level path: sources, then one data
 * table of a source, then a row of that table. StatFilterSourcesTokenizer maps a source name to
 * one of the source's tables in the filter state. StatFilterSourceTokenizer indexes the table's
 * rows from 1. StatFilterSourceRowTokenizer turns the row's columns into stat values, labels and a
 * joined stat line. Column 0 of a row is never treated as a stat, and column i pairs with
 * SelectedCategories[i - 1], so the remaining columns must line up with the selected categories.
 */
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Common.Tokens
{
    // sources
    public class StatFilterSourcesTokenizer : Domain.Tokens.BaseTokenizer
    {
        /// <summary>
        /// Holds the concrete StatFilterState and its data so they can be passed unchanged to each
        /// StatFilterSourceTokenizer this object creates.
        /// </summary>
        public StatFilterSourcesTokenizer(BaseStatFilterTokenizer statFilterTokenizer, Domain.Projects.UserElement statFilter, Sports.Common.UserElements.StatFilterState state, Sports.Common.UserElements.StatFilterState.Data stateData)
        {
            this.StatFilter = statFilter;
            this.StatFilterTokenizer = statFilterTokenizer;
            this.State = state;
            this.StateData = stateData;
        }
        public Sports.Common.UserElements.StatFilterState State { get; }
        public Sports.Common.UserElements.StatFilterState.Data StateData { get; }
        public Domain.Projects.UserElement StatFilter { get; }
        public BaseStatFilterTokenizer StatFilterTokenizer { get; }

        /// <summary>
        /// A trailing "-teams" or "-players" is cut off the name and restricts the lookup to a
        /// table of that type; a bare name takes the first table owned by the source. For example,
        /// "x-teams" finds source "x" and its Team table. Returns null when no source has the name.
        /// When the source exists but no table matches, it still returns a tokenizer, with a null
        /// table, and that tokenizer then resolves and lists no rows.
        /// </summary>
        [TokenArray("sources", @"^(?'source'.+)$")]
        public StatFilterSourceTokenizer SourcesArray(Match match)
        {
            IEnumerable<Domain.Projects.UserElement> sources = this.State?.GetSources();

            string sourceName = match.Groups["source"].Value;
            StatFilterDataTableType type = StatFilterDataTableType.None;
            if (sourceName.EndsWith("-teams"))
            {
                // Get the team source
                sourceName = sourceName.Substring(0, sourceName.Length - 6);
                type = StatFilterDataTableType.Team;
            }
            else if (sourceName.EndsWith("-players"))
            {
                // Get the player source
                sourceName = sourceName.Substring(0, sourceName.Length - 8);
                type = StatFilterDataTableType.Player;
            }

            Domain.Projects.UserElement source = sources.FirstOrDefault(x => x.Name == sourceName);
            if (source != null)
            {
                // The casts to object force a reference comparison, so only tables owned by this
                // exact source instance match, whatever == overloads the types may have.
                IEnumerable<StatFilterDataTable> dataTables = this.State.GetDataTables().Where(x => (object)x.UserElement == (object)source);
                StatFilterDataTable dataTable;
                if (type == StatFilterDataTableType.None)
                {
                    dataTable = dataTables.FirstOrDefault();
                }
                else
                {
                    dataTable = dataTables.FirstOrDefault(x => x.Type == type);
                }

                return new StatFilterSourceTokenizer(this.StatFilterTokenizer, dataTable, this.State, this.StateData);
            }

            return null;
        }

        /// <summary>
        /// A source with zero or one table is listed by its bare name. A source with several tables
        /// is listed once per table as name plus "-teams" or "-players", and tables of any other
        /// type are skipped. For example, source "x" with a Team and a Player table yields
        /// "x-teams" and "x-players".
        /// </summary>
        [TokenArrayElements("sources")]
        public IEnumerable<string> GetSourcesArrayElements()
        {
            foreach (Domain.Projects.UserElement source in this.State?.GetSources())
            {
                List<StatFilterDataTable> dataTables = this.State.GetDataTables().Where(x => (object)x.UserElement == (object)source).ToList();
                if (dataTables.Count > 1)
                {
                    foreach (StatFilterDataTable dataTable in dataTables)
                    {
                        switch (dataTable.Type)
                        {
                            case StatFilterDataTableType.Team:
                                yield return source.Name + "-teams";
                                break;
                            case StatFilterDataTableType.Player:
                                yield return source.Name + "-players";
                                break;
                        }
                    }
                }
                else
                {
                    yield return source.Name;
                }
            }
        }
    }

    // source rows
    public class StatFilterSourceRowTokenizer : Domain.Tokens.BaseTokenizer
    {
        /// <summary>
        /// The row comes from the DataTable of sourceTokenizer; sourceTokenizer is also the route
        /// to the formatting manager and format group that are used for labels.
        /// </summary>
        public StatFilterSourceRowTokenizer(StatFilterSourceTokenizer sourceTokenizer, IStatFilterState state, IStatFilterData stateData, DataRow dataRow)
        {
            this.SourceTokenizer = sourceTokenizer;
            this.State = state;
            this.StateData = stateData;
            this.Row = dataRow;
        }

        public StatFilterSourceTokenizer SourceTokenizer { get; }
        public DataRow Row { get; }
        public IStatFilterState State { get; }
        public IStatFilterData StateData { get; }

        /// <summary>
        /// Maps "statN" to column N of the row as text. N must be at least 1 and below the column
        /// count. For example, a 4-column row accepts stat1 to stat3, while stat0 and stat4 return
        /// null.
        /// </summary>
        [TokenArray("stats", @"^stat(?'index'\d+)$", TokenType.Path)]
        public string SourcesArray(Match match)
        {
            int index = Convert.ToInt32(match.Groups["index"].Value);
            if (index <= 0 || index >= this.Row.ItemArray.Length)
                return null;

            return GetStatValue(index);
        }

        [TokenArrayElements("stats")]
        public IEnumerable<string> GetSourcesArrayElements()
        {
            if (this.Row == null)
                yield break;

            // Starts at 1 to skip column 0, matching the lower bound of the index checks in the
            // lookup methods.
            for (int i = 1; i < this.Row.ItemArray.Length; i++)
            {
                yield return string.Format("stat{0}", i);
            }
        }

        /// <summary>
        /// Maps "labelN" to the singular or plural label of the category paired with column N,
        /// using the same bounds as "statN".
        /// </summary>
        [TokenArray("labels", @"^label(?'index'\d+)$", TokenType.Path)]
        public string LabelsArray(Match match)
        {
            int index = Convert.ToInt32(match.Groups["index"].Value);
            if (index <= 0 || index >= this.Row.ItemArray.Length)
                return null;

            return GetStatCategoryLabel(index);
        }

        [TokenArrayElements("labels")]
        public IEnumerable<string> GetLabelsArrayElements()
        {
            if (this.Row == null)
                yield break;

            for (int i = 1; i < this.Row.ItemArray.Length; i++)
            {
                yield return string.Format("label{0}", i);
            }
        }

        /// <summary>
        /// Joins the value and the label of column N with a single space, so the output reads as
        /// the value followed by its label.
        /// </summary>
        [TokenArray("statlabels", @"^statlabel(?'index'\d+)$", TokenType.Path)]
        public string StatLabelsArray(Match match)
        {
            int index = Convert.ToInt32(match.Groups["index"].Value);
            if (index <= 0 || index >= this.Row.ItemArray.Length)
                return null;

            return string.Format("{0} {1}", GetStatValue(index), GetStatCategoryLabel(index));
        }

        [TokenArrayElements("statlabels")]
        public IEnumerable<string> GetStatLabelsArrayElements()
        {
            if (this.Row == null)
                yield break;

            for (int i = 1; i < this.Row.ItemArray.Length; i++)
            {
                yield return string.Format("statlabel{0}", i);
            }
        }

        [TokenValue("statline")]
        public string StatLine()
        {
            return GetStatLine();
        }

        /// <summary>
        /// A DBNull cell becomes an empty string through ToString.
        /// </summary>
        private string GetStatValue(int index)
        {
            return this.Row[index].ToString();
        }

        /// <summary>
        /// Column index maps to SelectedCategories[index - 1] because column 0 is excluded. The
        /// formatting manager then formats the category Id in the tokenizer's
        /// StatCategoryFormatGroup using the given property name, such as "LabelSingle", "Full" or
        /// "Custom1". Returns null when there is no formatting manager to ask.
        /// </summary>
        private string GetStatCategoryFormat(int index, string property)
        {
            StatFilterCategory category = this.StateData.SelectedCategories[index - 1];

            SportFormattingManager formatter = this.SourceTokenizer?.Tokenizer?.FormattingManager;
            if (formatter == null)
                return null;

            string group = this.SourceTokenizer?.Tokenizer?.StatCategoryFormatGroup;
            return formatter.FormatStatCategory(this.State?.PageService?.DataService, group, category.Id, property);
        }

        /// <summary>
        /// Picks "LabelSingle" only for a total category whose cell is exactly 1, and "LabelPlural"
        /// otherwise. For example, IsTotal with cell "1" is singular, and IsTotal with cell "2" is
        /// plural. When the cell does not parse as a number, IsTotal alone decides.
        /// </summary>
        private string GetStatCategoryLabel(int index)
        {
            StatFilterCategory category = this.StateData.SelectedCategories[index - 1];

            bool isTotal = category.IsTotal;
            if (double.TryParse(GetStatValue(index), out double value))
                isTotal &= value == 1;

            string label = isTotal ? "LabelSingle" : "LabelPlural";
            return GetStatCategoryFormat(index, label);
        }

        /// <summary>
        /// Fills the StatLineFormat template once per stat column, trims each result and joins them
        /// with StatLineSeparator. A placeholder whose format comes back null is removed by
        /// Replace. For example, the format "{stat} {short}" with separator ", " over two columns
        /// gives "v1 s1, v2 s2". Returns null when the element's properties are not
        /// IStatFilterProperties.
        /// </summary>
        private string GetStatLine()
        {
            if (!(this.State?.UserElement?.Properties is IStatFilterProperties statFilterProperties))
                return null;

            var stats = new List<string>();
            for (int i = 1; i < this.Row.ItemArray.Length; i++)
            {
                string stat = statFilterProperties.StatLineFormat;
                stat = stat.Replace("{stat}", GetStatValue(i));
                stat = stat.Replace("{label}", GetStatCategoryLabel(i));
                stat = stat.Replace("{full}", GetStatCategoryFormat(i, "Full"));
                stat = stat.Replace("{short}", GetStatCategoryFormat(i, "Short"));
                stat = stat.Replace("{custom1}", GetStatCategoryFormat(i, "Custom1"));
                stat = stat.Replace("{custom2}", GetStatCategoryFormat(i, "Custom2"));
                stat = stat.Replace("{custom3}", GetStatCategoryFormat(i, "Custom3"));
                stats.Add(stat.Trim());
            }

            return string.Join(statFilterProperties.StatLineSeparator, stats);
        }
    }

    // source
    public class StatFilterSourceTokenizer : Domain.Tokens.BaseTokenizer
    {
        /// <summary>
        /// dataTable may be null; in that case "selected" resolves nothing and lists no names.
        /// </summary>
        public StatFilterSourceTokenizer(IStatFilterTokenizer tokenizer, Sports.Common.UserElements.StatFilterDataTable dataTable, Sports.Common.UserElements.IStatFilterState state, Sports.Common.UserElements.IStatFilterData stateData)
        {
            this.Tokenizer = tokenizer;
            this.DataTable = dataTable;
            this.State = state;
            this.StateData = stateData;
        }

        public IStatFilterTokenizer Tokenizer { get; }
        public UserElements.IStatFilterState State { get; }

        public IStatFilterData StateData { get; }
        public StatFilterDataTable DataTable { get; }
        /// <summary>
        /// "selectedN" is 1-based, so "selected1" is Rows[0]. Returns null for 0, for an index past
        /// the row count, or when there is no table.
        /// </summary>
        [TokenArray("selected", @"^selected(?'index'\d+)$")]
        public StatFilterSourceRowTokenizer SourcesArray(Match match)
        {
            int index = Convert.ToInt32(match.Groups["index"].Value);
            if (index <= 0)
                return null;

            if (this.DataTable == null || index > this.DataTable.Rows.Count)
                return null;

            return new StatFilterSourceRowTokenizer(this, this.State, this.StateData, this.DataTable.Rows[index - 1]);
        }

        [TokenArrayElements("selected")]
        public IEnumerable<string> GetSourcesArrayElements()
        {
            // Rows are listed only when the table has at least one column, although the lookup
            // above checks only the row count.
            if (this.DataTable != null && this.DataTable.Columns.Count > 0)
            {
                for (int i = 0; i < this.DataTable.Rows.Count; i++)
                {
                    yield return string.Format("selected{0}", i + 1);
                }
            }
        }
    }
}
