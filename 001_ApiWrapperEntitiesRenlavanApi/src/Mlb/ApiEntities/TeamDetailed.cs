/*
 * Full team record extending TeamCommon. It holds win/loss splits keyed by JSON prefixes, counting
 * totals, games-back and elimination figures, and nested players, positions, rank, splits,
 * statistics and venue. Nearly every number is nullable, so a key the feed omits reads as null and
 * can be told apart from a real zero.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    public partial class TeamDetailed : TeamCommon
    {
        /// <summary>
        /// The JSON keys use short prefixes (al_, nl_, c_, e_, w_, home_, away_) followed by win or
        /// loss. Each prefix maps to a property pair with the same prefix, so "c_win" goes to CWin
        /// and "c_loss" goes to CLoss.
        /// </summary>
        [JsonProperty("al_loss")]
        public int? AlLoss { get; set; }

        [JsonProperty("al_win")]
        public int? AlWin { get; set; }

        /// <summary>
        /// Avg is a string, not a number, so the value is kept exactly as the feed formats it.
        /// Whip, Streak and WildCardBack are strings too.
        /// </summary>
        [JsonProperty("avg")]
        public string Avg { get; set; }

        [JsonProperty("away_loss")]
        public int? AwayLoss { get; set; }

        [JsonProperty("away_win")]
        public int? AwayWin { get; set; }

        [JsonProperty("c_loss")]
        public int? CLoss { get; set; }

        [JsonProperty("c_win")]
        public int? CWin { get; set; }

        [JsonProperty("division_elimination_number")]
        public int? DivisionEliminationNumber { get; set; }

        [JsonProperty("doubles")]
        public int? Doubles { get; set; }

        [JsonProperty("elimination_number")]
        public int? EliminationNumber { get; set; }

        [JsonProperty("e_loss")]
        public int? ELoss { get; set; }

        /// <summary>
        /// Era uses DoubleWithDefault instead of double?, so how its JSON value is read is set by
        /// that type, not by this class.
        /// </summary>
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }

        [JsonProperty("e_win")]
        public int? EWin { get; set; }

        /// <summary>
        /// GamesBack and WinP are parsed as nullable doubles, while the similar wild_card_back key
        /// stays a string. The two cannot be compared without parsing.
        /// </summary>
        [JsonProperty("games_back")]
        public double? GamesBack { get; set; }

        [JsonProperty("games_completed")]
        public int? GamesCompleted { get; set; }

        [JsonProperty("games_lost")]
        public int? GamesLost { get; set; }

        [JsonProperty("games_saved")]
        public int? GamesSaved { get; set; }

        [JsonProperty("games_won")]
        public int? GamesWon { get; set; }

        [JsonProperty("h")]
        public int? H { get; set; }

        [JsonProperty("home_loss")]
        public int? HomeLoss { get; set; }

        [JsonProperty("home_win")]
        public int? HomeWin { get; set; }

        [JsonProperty("hr")]
        public int? Hr { get; set; }

        [JsonProperty("last_10_lost")]
        public int? Last10Lost { get; set; }

        [JsonProperty("last_10_won")]
        public int? Last10Won { get; set; }

        [JsonProperty("loss")]
        public int? Loss { get; set; }

        [JsonProperty("nl_loss")]
        public int? NlLoss { get; set; }

        [JsonProperty("nl_win")]
        public int? NlWin { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("positions")]
        public List<Position> Positions { get; set; }

        [JsonProperty("rank")]
        public Rank Rank { get; set; }

        [JsonProperty("rbi")]
        public int? Rbi { get; set; }

        [JsonProperty("runs")]
        public int? Runs { get; set; }

        [JsonProperty("sb")]
        public int? Sb { get; set; }

        [JsonProperty("splits")]
        public Splits Splits { get; set; }

        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("streak")]
        public string Streak { get; set; }

        [JsonProperty("strikeouts")]
        public int? Strikeouts { get; set; }

        [JsonProperty("triples")]
        public int? Triples { get; set; }

        /// <summary>
        /// This is the Mlb Venue, which adds venue stat and layout fields on top of VenueBase.
        /// </summary>
        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        [JsonProperty("whip")]
        public string Whip { get; set; }

        [JsonProperty("wild_card_back")]
        public string WildCardBack { get; set; }

        [JsonProperty("win")]
        public int? Win { get; set; }

        [JsonProperty("win_p")]
        public double? WinP { get; set; }

        [JsonProperty("w_loss")]
        public int? WLoss { get; set; }

        [JsonProperty("w_win")]
        public int? WWin { get; set; }
    }
}
