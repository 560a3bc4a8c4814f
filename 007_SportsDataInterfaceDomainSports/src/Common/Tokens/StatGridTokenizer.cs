/*
 * Builds token objects for a stat grid element and for team lists. BaseStatGridTokenizer reads a
 * StatFilterState from its user element and exposes "stats", "players" and "teams". Subclasses
 * supply the format groups, the formatting manager and the player and team filter tokenizers.
 * StatGridStatsTokenizer reads the same element's state as a StatGridState and exposes the
 * selected categories, the selected split and per-type data tables, which it hands to
 * StatFilterSourceTokenizer. BaseTeamFilterTokenizer indexes the selected teams from 1 and lets a
 * subclass build each BaseTeamTokenizer. That tokenizer resolves team name values, most of which
 * can be replaced by overrides looked up through RosterEntityTokenizer.
 */
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Common.Tokens
{
    public abstract class BaseStatGridTokenizer : Domain.Tokens.BaseTokenizer, IStatFilterTokenizer
    {
        /// <summary>
        /// State is null when the element is null, has no state, or its state is not a
        /// StatFilterState; StateData then stays null as well.
        /// </summary>
        public BaseStatGridTokenizer(Domain.Projects.UserElement userElement)
        {
            this.UserElement = userElement;
            this.State = userElement?.State as Sports.Common.UserElements.StatFilterState;
            this.StateData = this.State?.GetData();
        }

        public Domain.Projects.UserElement UserElement { get; }
        public Sports.Common.UserElements.StatFilterState State { get; }
        public Sports.Common.UserElements.StatFilterState.Data StateData { get; }

        /// <summary>
        /// A new StatGridStatsTokenizer is built on every access; this object is passed as the
        /// IStatFilterTokenizer that supplies format settings further down the path.
        /// </summary>
        [TokenObject("stats")]
        public StatGridStatsTokenizer Stats => new StatGridStatsTokenizer(this);

        [TokenObject("players")]
        public BasePlayerFilterTokenizer Players => GetPlayerFilterTokenizer();

        [TokenObject("teams")]
        public BaseTeamFilterTokenizer Teams => GetTeamFilterTokenizer();

        /// <summary>
        /// Read through IStatFilterTokenizer by StatFilterSourceRowTokenizer as the group used when
        /// formatting category labels and names.
        /// </summary>
        public abstract string StatCategoryFormatGroup { get; }

        public abstract string StatSplitFormatGroup { get; }
        public abstract SportFormattingManager FormattingManager { get; }

        // Methods
        protected abstract BasePlayerFilterTokenizer GetPlayerFilterTokenizer();

        protected abstract BaseTeamFilterTokenizer GetTeamFilterTokenizer();
    }

    public class StatGridStatsTokenizer : Domain.Tokens.BaseTokenizer
    {
        /// <summary>
        /// The user element comes from the passed tokenizer, but its state is cast to StatGridState
        /// here, so State is null when the element holds a different state type.
        /// </summary>
        public StatGridStatsTokenizer(IStatFilterTokenizer tokenizer)
        {
            this.Tokenizer = tokenizer;
            this.UserElement = tokenizer.UserElement;
            this.State = this.UserElement?.State as Sports.Common.UserElements.StatGridState;
            this.StateData = this.State?.GetData();
        }

        public IStatFilterTokenizer Tokenizer { get; }
        public string StatCategoryFormatGroup { get; }
        public string StatSplitFormatGroup { get; }
        public SportFormattingManager FormattingManager { get; }
        public Domain.Projects.UserElement UserElement { get; }
        public Sports.Common.UserElements.StatGridState State { get; }
        public Sports.Common.UserElements.StatGridState.Data StateData { get; }

        /// <summary>
        /// Falls back to the base InvalidPathValue when there is no state data.
        /// </summary>
        [TokenValue("count")]
        public string Count => this.StateData?.SelectedCategories.Count.ToString() ?? InvalidPathValue;

        [TokenValue("split")]
        public string Split => this.StateData?.SelectedSplit?.Name ?? InvalidPathValue;

        /// <summary>
        /// Resolves "selectedN" to the name of the Nth selected category, counting from 1. For
        /// example, with 3 categories, selected1 to selected3 resolve, and selected0 or selected4
        /// return null.
        /// </summary>
        [TokenArray("selected", @"^selected(?'index'\d+)$", TokenType.Path)]
        public string SelectedCategoriesArray(Match match)
        {
            if (this.StateData == null)
                return null;

            int index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > this.StateData.SelectedCategories.Count)
                return null;

            return StateData.SelectedCategories[index - 1].Name;
        }

        [TokenArrayElements("selected")]
        public IEnumerable<string> GetSelectedCategoriesArrayElements()
        {
            if (this.StateData == null)
                yield break;

            for (int i = 1; i <= this.StateData.SelectedCategories.Count; i++)
            {
                // The "{0:0}" format writes the integer with no decimals, so names match the
                // pattern the lookup accepts.
                yield return string.Format("selected{0:0}", i);
            }
        }

        /// <summary>
        /// Same 1-based bounds as "selected", but returns a category tokenizer bound to the parent
        /// tokenizer instead of a plain name.
        /// </summary>
        [TokenArray("selectedcategory", @"^selectedcategory(?'index'\d+)$")]
        public StatFilterCategoryTokenizer CategoriesArray(Match match)
        {
            if (this.StateData == null)
                return null;

            int index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > this.StateData.SelectedCategories.Count)
                return null;

            return new StatFilterCategoryTokenizer(this.Tokenizer, StateData.SelectedCategories[index - 1]);
        }

        [TokenArrayElements("selectedcategory")]
        public IEnumerable<string> GetCategoriesArrayElements()
        {
            if (this.StateData == null)
                yield break;

            for (int i = 1; i <= this.StateData.SelectedCategories.Count; i++)
            {
                yield return string.Format("selectedcategory{0:0}", i);
            }
        }

        /// <summary>
        /// Built even when there is no state data, in which case the split passed in is null.
        /// </summary>
        [TokenObject("selectedsplit")]
        public StatFilterSplitTokenizer SelectedSplit => new StatFilterSplitTokenizer(this.Tokenizer, this.StateData?.SelectedSplit);

        [TokenObject("players")]
        public StatFilterSourceTokenizer Players => GetSourceTokenizer(StatFilterDataTableType.Player);

        [TokenObject("teams")]
        public StatFilterSourceTokenizer Teams => GetSourceTokenizer(StatFilterDataTableType.Team);

        /// <summary>
        /// Takes the first table of the requested type from the grid state, or returns null when
        /// there is none. The StatGridState is passed as the IStatFilterState the source tokenizer
        /// expects.
        /// </summary>
        private StatFilterSourceTokenizer GetSourceTokenizer(StatFilterDataTableType type)
        {
            List<StatFilterDataTable> tables = this.State.GetDataTables();
            StatFilterDataTable dataTable = tables.FirstOrDefault(x => x.Type == type);
            if (dataTable != null)
                return new StatFilterSourceTokenizer(this.Tokenizer, dataTable, this.State, this.StateData);

            return null;
        }
    }

    public abstract class BaseTeamFilterTokenizer : Domain.Tokens.BaseTokenizer
    {
        /// <summary>
        /// State is null unless the element's state implements ITeamFilterState, and Data then
        /// stays null.
        /// </summary>
        public BaseTeamFilterTokenizer(Domain.Projects.UserElement userElement)
        {
            this.UserElement = userElement;
            this.State = userElement?.State as Sports.Common.UserElements.ITeamFilterState;
            this.Data = this.State?.GetData();
        }

        public Sports.Common.UserElements.ITeamFilterData Data { get; }
        public Domain.Projects.UserElement UserElement { get; }
        public Sports.Common.UserElements.ITeamFilterState State { get; }

        /// <summary>
        /// Reports "0" when there is no data, unlike the stats count, which reports
        /// InvalidPathValue.
        /// </summary>
        [TokenValue("count")]
        public string Count => this.Data?.SelectedTeams.Count.ToString() ?? "0";

        /// <summary>
        /// "selectedN" is 1-based over SelectedTeams. Out-of-range indexes return null, and
        /// otherwise the subclass builds the team tokenizer.
        /// </summary>
        [TokenArray("selected", @"^selected(?'index'\d+)$")]
        public BaseTeamTokenizer SelectedTeamArray(Match match)
        {
            if (this.Data == null)
                return null;

            int index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > this.Data.SelectedTeams.Count)
                return null;

            return GetTeamTokenizer(this.Data.SelectedTeams[index - 1]);
        }

        [TokenArrayElements("selected")]
        public IEnumerable<string> GetSelectedTeamArrayElements()
        {
            if (this.Data == null)
                yield break;

            for (int i = 1; i <= this.Data.SelectedTeams.Count; i++)
            {
                yield return string.Format("selected{0:0}", i);
            }
        }

        protected abstract BaseTeamTokenizer GetTeamTokenizer(Entities.Interfaces.ITeam team);
    }

    public abstract class BaseTeamTokenizer : RosterEntityTokenizer
    {
        public Entities.Interfaces.IRosterTeam RosterTeam { get; }
        private string _hometown;
        private string _nickname;
        private string _cityCode;

        /// <summary>
        /// The cast to IGameEntity selects the base constructor that looks up overrides for a game
        /// entity. The roster team is fetched from RosterManager by RosterName and RosterId, and
        /// the raw names come from Market, Name and Alias in the team's metadata, all of which
        /// tolerate a null team.
        /// </summary>
        public BaseTeamTokenizer(Entities.Interfaces.ITeam team) : base((Entities.Interfaces.IGameEntity)team)
        {
            this.RosterTeam = Managers.RosterManager.Instance.GetTeam<Entities.Interfaces.IRosterTeam>(team?.RosterName, team?.RosterId);
            _hometown = team?.Metadata?.Market;
            _nickname = team?.Metadata?.Name;
            _cityCode = team?.Metadata?.Alias;
        }

        /// <summary>
        /// Reads the names straight from the roster team, so team must not be null here, unlike in
        /// the ITeam constructor.
        /// </summary>
        public BaseTeamTokenizer(Entities.Interfaces.IRosterTeam team) : base((Entities.Interfaces.IRosterEntity)team)
        {
            this.RosterTeam = team;
            _hometown = team.Hometown;
            _nickname = team.Nickname;
            _cityCode = team.CityCode;
        }

        /// <summary>
        /// Null when either part is null. Otherwise the parts are joined with one space, so
        /// hometown "A" and nickname "B" give "A B".
        /// </summary>
        [TokenValue("fullname.noformat")]
        public string FullNameNoFormat
        {
            get
            {
                string hometown = this.HometownNoFormat;
                string nickname = this.NicknameNoFormat;

                if (hometown == null || nickname == null)
                    return null;

                return hometown + " " + nickname;
            }
        }

        /// <summary>
        /// Same join as above, but over the formatted and override-aware parts.
        /// </summary>
        [TokenValue("fullname")]
        public string FullName
        {
            get
            {
                string hometown = this.Hometown;
                string nickname = this.Nickname;

                if (hometown == null || nickname == null)
                    return null;

                return hometown + " " + nickname;
            }
        }

        [TokenValue("fullname.noformat.noaccent")]
        public string FullNameNoFormatNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.FullNameNoFormat);

        [TokenValue("fullname.noformat.nospecial")]
        public string FullNameNoFormatNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.FullNameNoFormat);

        [TokenValue("fullname.noaccent")]
        public string FullNameNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.FullName);

        [TokenValue("fullname.nospecial")]
        public string FullNameNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.FullName);

        /// <summary>
        /// Applies the "TeamHometown" name format to the hometown after its "Hometown" override has
        /// been applied.
        /// </summary>
        private string HometownFormatted => Domain.Configuration.FormattingManager.Instance.FormatName("TeamHometown", this.HometownNoFormat);

        [TokenValue("hometown.noformat")]
        public string HometownNoFormat => base.GetOverride("Hometown", _hometown);

        /// <summary>
        /// Overrides are checked twice: "Hometown" replaces the raw text before formatting, then
        /// "HometownFormatted" can replace the formatted result.
        /// </summary>
        [TokenValue("hometown")]
        public string Hometown => base.GetOverride("HometownFormatted", this.HometownFormatted);

        [TokenValue("hometown.noformat.noaccent")]
        public string HometownNoFormatNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.HometownNoFormat);

        [TokenValue("hometown.noformat.nospecial")]
        public string HometownNoFormatNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.HometownNoFormat);

        [TokenValue("hometown.noaccent")]
        public string HometownNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.Hometown);

        [TokenValue("hometown.nospecial")]
        public string HometownNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.Hometown);

        private string NicknameFormatted => Domain.Configuration.FormattingManager.Instance.FormatName("TeamNickname", this.NicknameNoFormat);

        [TokenValue("nickname.noformat")]
        public string NicknameNoFormat => base.GetOverride("Nickname", _nickname);

        [TokenValue("nickname")]
        public string Nickname => base.GetOverride("NicknameFormatted", this.NicknameFormatted);

        [TokenValue("nickname.noformat.noaccent")]
        public string NicknameNoFormatNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.NicknameNoFormat);

        [TokenValue("nickname.noformat.nospecial")]
        public string NicknameNoFormatNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.NicknameNoFormat);

        [TokenValue("nickname.noaccent")]
        public string NicknameNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.Nickname);

        [TokenValue("nickname.nospecial")]
        public string NicknameNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.Nickname);

        /// <summary>
        /// Uses the "DisplayName" override or else the raw nickname, bypassing any "Nickname"
        /// override.
        /// </summary>
        [TokenValue("displayname.noformat")]
        public string DisplayNameNoFormat => base.GetOverride("DisplayName", _nickname);

        /// <summary>
        /// Layers three overrides. "DisplayName" or else NicknameNoFormat (itself honouring
        /// "Nickname") is formatted as "TeamNickname", then "DisplayNameFormatted" wins if set. For
        /// example, with only "Nickname" set to N, the result is N formatted.
        /// </summary>
        [TokenValue("displayname")]
        public string DisplayName => base.GetOverride("DisplayNameFormatted", Domain.Configuration.FormattingManager.Instance.FormatName("TeamNickname", base.GetOverride("DisplayName", this.NicknameNoFormat)));

        [TokenValue("displayname.noformat.noaccent")]
        public string DisplayNameNoFormatNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.DisplayNameNoFormat);

        [TokenValue("displayname.noformat.nospecial")]
        public string DisplayNameNoFormatNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.DisplayNameNoFormat);

        [TokenValue("displayname.noaccent")]
        public string DisplayNameNoAccent => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveDiacritics(this.DisplayName);

        [TokenValue("displayname.nospecial")]
        public string DisplayNameNoSpecial => global::SportsDataInterface.Domain.Utilities.Formatting.RemoveSpecialChars(this.DisplayName);

        [TokenValue("citycode")]
        public string CityCode => GetOverride("CityCode", _cityCode);

        /// <summary>
        /// Falls back to CityCode, which already honours a "CityCode" override, so "Alias" is the
        /// outermost override.
        /// </summary>
        [TokenValue("alias")]
        public string Alias => GetOverride("Alias", this.CityCode);

        /// <summary>
        /// "1" only when IsPreferredTeam is true; a missing roster team gives "0".
        /// </summary>
        [TokenValue("ispreferred")]
        public string IsPreferred => this.RosterTeam?.IsPreferredTeam == true ? "1" : "0";

        /// <summary>
        /// Null when the roster team or its roster is missing.
        /// </summary>
        [TokenValue("league")]
        public string League => RosterTeam?.Roster?.Name;
    }

    public class RosterEntityTokenizer : Domain.Tokens.BaseTokenizer
    {
        /// <summary>
        /// Stays null when RosterManager finds no overrides, and every lookup then returns the
        /// fallback value.
        /// </summary>
        Projects.RosterOverrideCollection _overrides = null;

        public RosterEntityTokenizer(Entities.Interfaces.IRosterEntity entity)
        {
            _overrides = Managers.RosterManager.Instance.GetRosterEntityOverrides(entity);
        }

        public RosterEntityTokenizer(Entities.Interfaces.IGameEntity entity)
        {
            _overrides = Managers.RosterManager.Instance.GetRosterEntityOverrides(entity);
        }

        /// <summary>
        /// Override text wins unless it is null or empty, so an empty override cannot blank out a
        /// value. For example, override "X" returns "X", while override "" returns value.
        /// </summary>
        protected virtual string GetOverride(string name, string value)
        {
            string text = _overrides?.GetValue(name);
            return string.IsNullOrEmpty(text) ? value : text;
        }
    }
}
