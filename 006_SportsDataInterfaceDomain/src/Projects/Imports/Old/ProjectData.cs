/*
 * Defines the flat XML model of the Old project import. ProjectData holds lists of pages, reports
 * and scripts directly, without folders. Pages hold fields and linked reports. Each linked report
 * points to a report by ReportId and carries ReportFilters. A field can reference a custom field
 * script through CustomFieldId, with its arguments and keys. ReportFilters also offers static maps
 * from filter enums to label and path pairs, and a console dump of the filters it holds.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects.Imports.Old
{
	public class CustomFieldArgument
	{
		[XmlAttribute("id")]          public string Id { get; set; } = string.Empty;
		/// <summary>
		/// Defaults to true, so an argument counts as a data tag unless the attribute says
		/// otherwise.
		/// </summary>
		[XmlAttribute("is-data-tag")] public bool IsDataTag { get; set; } = true;
		[XmlAttribute("value")]       public string Value { get; set; } = string.Empty;
	}

	public class CustomFieldKey
	{
		[XmlAttribute("id")]    public string Id { get; set; } = string.Empty;
		[XmlAttribute("value")] public string Value { get; set; } = string.Empty;
	}

	public class Field
	{
		[XmlAttribute("tab")]              public string Tab { get; set; } = string.Empty;
		[XmlAttribute("value")]            public string Value { get; set; } = string.Empty;
		/// <summary>
		/// Without a type attribute, a field is read as a DataTag with index 0.
		/// </summary>
		[XmlAttribute("type")]             public FieldType Type { get; set; } = FieldType.DataTag;
		[XmlAttribute("index")]            public int Index { get; set; } = 0;
		/// <summary>
		/// Holds the id of a custom field script. CustomFieldArguments and CustomFieldKeys supply
		/// that script's arguments and keys.
		/// </summary>
		[XmlAttribute("custom-field-id")]  public string CustomFieldId { get; set; } = string.Empty;

		public List<CustomFieldArgument> CustomFieldArguments { get; } = new List<CustomFieldArgument>();
		public List<CustomFieldKey>      CustomFieldKeys      { get; } = new List<CustomFieldKey>();
	}

	public class LinkedReport
	{
		[XmlAttribute("report-id")] public string ReportId { get; set; } = string.Empty;

		public ReportFilters Filters { get; set; } = new ReportFilters();
	}

	public class Page
	{
		[XmlAttribute("name")]                    public string Name { get; set; } = string.Empty;
		[XmlAttribute("apply-field-index-modifier")] public bool ApplyFieldIndexModifier { get; set; } = false;
		[XmlAttribute("identifier")]              public PageIdentifier Identifier { get; set; } = PageIdentifier.None;
		/// <summary>
		/// PageNumber1 and PageNumber2 have no initializer, so they stay null when the attribute is
		/// absent. XmlSerializer also omits a null attribute when writing.
		/// </summary>
		[XmlAttribute("page-number-1")]           public string PageNumber1 { get; set; }
		[XmlAttribute("page-number-2")]           public string PageNumber2 { get; set; }
		[XmlAttribute("report-row-index")]        public PageReportRowIndex ReportRowIndex { get; set; } = PageReportRowIndex.PageNumber;
		[XmlAttribute("report-max-pages")]        public int ReportMaxPages { get; set; } = 10;
		[XmlAttribute("report-id")]               public string ReportId { get; set; } = string.Empty;
		[XmlAttribute("player-comparison-type")]  public PlayerComparisonType PlayerComparisonType { get; set; } = PlayerComparisonType.PlayerVsPlayer;

		public List<Field>        Fields       { get; } = new List<Field>();
		public List<LinkedReport> LinkedReports{ get; } = new List<LinkedReport>();
	}

	public class ProjectData
	{
		public List<Page>        Pages   { get; } = new List<Page>();
		public List<Report>      Reports { get; } = new List<Report>();
		public List<Script>      Scripts { get; } = new List<Script>();
	}

	public class Report
	{
		[XmlAttribute("name")]                  public string Name { get; set; } = string.Empty;
		[XmlAttribute("id")]                    public string Id { get; set; } = string.Empty;
		[XmlAttribute("external-id")]           public string ExternalId { get; set; } = string.Empty;
		[XmlAttribute("season-type")]           public ReportSeasonType SeasonType { get; set; } = ReportSeasonType.ThisSeason;
		[XmlAttribute("user-specified-season")] public string UserSpecifiedSeason { get; set; } = string.Empty;
		[XmlAttribute("game-sequence")]         public ReportGameSequence GameSequence { get; set; } = ReportGameSequence.All;
		[XmlAttribute("game-date")]             public ReportGameDate GameDate { get; set; } = ReportGameDate.All;
		[XmlAttribute("game-sequence-limit")]   public int GameSequenceLimit { get; set; } = 10;
		[XmlAttribute("game-date-days")]        public int GameDateDays { get; set; } = 7;
		[XmlAttribute("limit")]                 public int Limit { get; set; } = 4000;
		[XmlAttribute("auto-refresh")]          public bool AutoRefresh { get; set; } = false;
		[XmlAttribute("auto-refresh-on-load")]  public bool AutoRefreshOnLoad { get; set; } = false;

		public List<SortColumn> SortColumns { get; } = new List<SortColumn>();
	}

	public class ReportFilters
	{
		/// <summary>
		/// True if any of the five lists has at least one entry. For example, one team filter and
		/// nothing else gives a sum of 1, so the result is true.
		/// </summary>
		public bool HasFilters => (PlayerFilters.Count + BattingFilters.Count + PitchingFilters.Count + TeamFilters.Count + OpponentFilters.Count) > 0;

		public List<ReportPlayerFilter> PlayerFilters   { get; } = new List<ReportPlayerFilter>();
		public List<ReportPlayerFilter> BattingFilters  { get; } = new List<ReportPlayerFilter>();
		public List<ReportPlayerFilter> PitchingFilters { get; } = new List<ReportPlayerFilter>();
		public List<ReportTeamFilter>   TeamFilters     { get; } = new List<ReportTeamFilter>();
		public List<ReportTeamFilter>   OpponentFilters { get; } = new List<ReportTeamFilter>();

		/// <summary>
		/// Prints the groups in a fixed order: Player, Batting, Pitching, Team, Opponent. Empty
		/// groups are skipped entirely, headers included.
		/// </summary>
		public void PrintFilters()
		{
			Print("Player", PlayerFilters);
			Print("Batting", BattingFilters);
			Print("Pitching", PitchingFilters);
			Print("Team", TeamFilters);
			Print("Opponent", OpponentFilters);
		}

		/// <summary>
		/// Takes the non-generic IList, so both ReportPlayerFilter and ReportTeamFilter lists can
		/// share it. Each entry is written through string.Format, which prints the enum member
		/// name.
		/// </summary>
		void Print(string name, System.Collections.IList list)
		{
			if (list.Count == 0) return;

			System.Console.WriteLine(name + " filters");

			foreach (var i in list)
				System.Console.WriteLine(string.Format("   --> {0}", i));
		}

		/// <summary>
		/// Returns a two-element array of a display label and a context path. For example, Batter
		/// maps to ["Batter (Selected Game)", "SelectedGame.Batter"]. Any enum value not listed
		/// throws InvalidOperationException instead of returning null.
		/// </summary>
		public static string[] MapPlayerFilter(ReportPlayerFilter playerFilter)
		{
			switch (playerFilter)
			{
				case ReportPlayerFilter.Player: return new[]{"Player (Page Context)", "Page.Player"};
				case ReportPlayerFilter.Batter: return new[]{"Batter (Selected Game)", "SelectedGame.Batter"};
				case ReportPlayerFilter.Pitcher: return new[]{"Pitcher (Selected Game)", "SelectedGame.Pitcher"};
				case ReportPlayerFilter.AllPlayers: return new[]{"Players (Page Context)", "Page.Players"};
				default: throw new System.InvalidOperationException($"Unsupported filter: {playerFilter}");
			}
		}

		/// <summary>
		/// An overload of the same name, chosen by argument type, that maps team filters. Only Team
		/// and OpponentTeam are mapped, and any other value throws InvalidOperationException.
		/// </summary>
		public static string[] MapPlayerFilter(ReportTeamFilter teamFilter)
		{
			switch (teamFilter)
			{
				case ReportTeamFilter.Team:		return new[]{"Team (Page Context)", "Page.Team"};
				case ReportTeamFilter.OpponentTeam:	return new[]{"Opponent Team (Page Context)", "Page.OpponentTeam"};
				default: throw new System.InvalidOperationException($"Unsupported filter: {teamFilter}");
			}
		}
	}

	/// <summary>
	/// Keeps DisplayName and InternalName as separate attributes, plus the script Code with its
	/// Arguments and Keys as child lists.
	/// </summary>
	public class Script
	{
		[XmlAttribute("id")]            public string Id { get; set; } = string.Empty;
		[XmlAttribute("display-name")]  public string DisplayName { get; set; } = string.Empty;
		[XmlAttribute("internal-name")] public string InternalName { get; set; } = string.Empty;
		[XmlAttribute("type")]          public ScriptType Type { get; set; } = ScriptType.CustomField;
		[XmlAttribute("code")]          public string Code { get; set; } = string.Empty;

		public List<ScriptArgument> Arguments { get; } = new List<ScriptArgument>();
		public List<ScriptKey>      Keys      { get; } = new List<ScriptKey>();
	}

	public class ScriptArgument
	{
		[XmlAttribute("id")]            public string Id { get; set; } = string.Empty;
		[XmlAttribute("name")]          public string Name { get; set; } = string.Empty;
		[XmlAttribute("type")]          public ScriptArgumentType Type { get; set; } = ScriptArgumentType.String;
		[XmlAttribute("is-data-tag")]   public bool IsDataTag { get; set; } = true;
		[XmlAttribute("default-value")] public string DefaultValue { get; set; } = string.Empty;
		/// <summary>
		/// TestValue is the one member not found on the New ScriptArgument.
		/// </summary>
		[XmlAttribute("test-value")]    public string TestValue { get; set; } = string.Empty;
	}

	public class ScriptKey
	{
		[XmlAttribute("id")]            public string Id { get; set; } = string.Empty;
		[XmlAttribute("name")]          public string Name { get; set; } = string.Empty;
		[XmlAttribute("default-value")] public string DefaultValue { get; set; } = string.Empty;
	}

	/// <summary>
	/// SortColumns keeps the document order, so the order of these entries is kept exactly as read.
	/// </summary>
	public class SortColumn
	{
		[XmlAttribute("id")]            public string Id { get; set; } = string.Empty;
		[XmlAttribute("is-descending")] public bool IsDescending { get; set; } = false;
		[XmlAttribute("name")]          public string Name { get; set; } = string.Empty;
	}
}
