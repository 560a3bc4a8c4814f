namespace SportsDataInterface.Plugins.RenlavanMlb.Services.MlbApi.ApiWrapper.Entities.ApiEntities
{
    using Newtonsoft.Json;

    /// <summary>
    /// Standings record entity.
    /// </summary>
    public class StandingsRecord
    {
        /// <summary>
        /// Gets or sets the standings type.
        /// </summary>
        [JsonProperty("standingsType")]
        public string StandingsType { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the league info.
        /// </summary>
        [JsonProperty("league")]
        public StandingsLeague League { get; set; } = new StandingsLeague();

        /// <summary>
        /// Gets or sets the division info.
        /// </summary>
        [JsonProperty("division")]
        public StandingsDivision Division { get; set; } = new StandingsDivision();

        /// <summary>
        /// Gets or sets the team records.
        /// </summary>
        [JsonProperty("teamRecords")]
        public System.Collections.Generic.List<StandingsTeamRecord> TeamRecords { get; set; } = new System.Collections.Generic.List<StandingsTeamRecord>();
    }

    /// <summary>
    /// League info for standings.
    /// </summary>
    public class StandingsLeague
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the link.
        /// </summary>
        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the abbreviation.
        /// </summary>
        [JsonProperty("abbreviation")]
        public string Abbreviation { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the short name.
        /// </summary>
        [JsonProperty("nameShort")]
        public string NameShort { get; set; } = string.Empty;
    }

    /// <summary>
    /// Division info for standings.
    /// </summary>
    public class StandingsDivision
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the link.
        /// </summary>
        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the abbreviation.
        /// </summary>
        [JsonProperty("abbreviation")]
        public string Abbreviation { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the short name.
        /// </summary>
        [JsonProperty("nameShort")]
        public string NameShort { get; set; } = string.Empty;
    }

    /// <summary>
    /// Team record for standings.
    /// </summary>
    public class StandingsTeamRecord
    {
        /// <summary>
        /// Gets or sets the team.
        /// </summary>
        [JsonProperty("team")]
        public Team Team { get; set; } = new Team();

        /// <summary>
        /// Gets or sets the league record.
        /// </summary>
        [JsonProperty("leagueRecord")]
        public LeagueRecord LeagueRecord { get; set; } = new LeagueRecord();

        /// <summary>
        /// Gets or sets divisionGamesBack.
        /// </summary>
        [JsonProperty("divisionGamesBack")]
        public string DivisionGamesBack { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets wildCardGamesBack.
        /// </summary>
        [JsonProperty("wildCardGamesBack")]
        public string WildCardGamesBack { get; set; } = string.Empty;
    }
}
