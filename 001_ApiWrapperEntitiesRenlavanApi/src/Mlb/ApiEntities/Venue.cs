/*
 * Mlb venue extending VenueBase with layout fields (distances, field orientation, stadium type,
 * surface, market, time zone) and a full stat row. None of its JSON keys collides with the
 * inherited id, name, address or location keys, so one JSON object fills both levels.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using ApiWrapper.Entities.RenlavanApi.Common.BaseTypes;
    using Newtonsoft.Json;
    public partial class Venue : VenueBase
    {
        /// <summary>
        /// The stat keys from ab through win repeat Total's set except bf, with the same types.
        /// Counts are nullable ints, oba, obp, ops and slg are nullable doubles, and avg is a
        /// string.
        /// </summary>
        [JsonProperty("ab")]
        public int? Ab { get; set; }

        [JsonProperty("avg")]
        public string Avg { get; set; }

        [JsonProperty("bb")]
        public int? Bb { get; set; }

        [JsonProperty("complete")]
        public int? Complete { get; set; }

        [JsonProperty("cs")]
        public int? Cs { get; set; }

        [JsonProperty("d")]
        public int? D { get; set; }

        /// <summary>
        /// Distances is a nested object that is null when its key is absent.
        /// </summary>
        [JsonProperty("distances")]
        public Distances Distances { get; set; }

        [JsonProperty("er")]
        public int? Er { get; set; }

        /// <summary>
        /// This uses DoubleWithDefault, like Total.Era and TeamDetailed.Era, so that type sets how
        /// it is read.
        /// </summary>
        [JsonProperty("era")]
        public DoubleWithDefault Era { get; set; }

        [JsonProperty("field_orientation")]
        public string FieldOrientation { get; set; }

        [JsonProperty("h")]
        public int? H { get; set; }

        [JsonProperty("hbp")]
        public int? Hbp { get; set; }

        [JsonProperty("hr")]
        public int? Hr { get; set; }

        [JsonProperty("ibb")]
        public int? Ibb { get; set; }

        /// <summary>
        /// ip_1 is an int and ip_2 is a double, read separately as in Total.
        /// </summary>
        [JsonProperty("ip_1")]
        public int? Ip1 { get; set; }

        [JsonProperty("ip_2")]
        public double? Ip2 { get; set; }

        [JsonProperty("ktotal")]
        public int? Ktotal { get; set; }

        [JsonProperty("loss")]
        public int? Loss { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("oba")]
        public double? Oba { get; set; }

        [JsonProperty("obp")]
        public double? Obp { get; set; }

        [JsonProperty("ops")]
        public double? Ops { get; set; }

        [JsonProperty("play")]
        public int? Play { get; set; }

        [JsonProperty("rbi")]
        public int? Rbi { get; set; }

        [JsonProperty("runs")]
        public int? Runs { get; set; }

        [JsonProperty("s")]
        public int? S { get; set; }

        [JsonProperty("save")]
        public int? Save { get; set; }

        [JsonProperty("sb")]
        public int? Sb { get; set; }

        [JsonProperty("slg")]
        public double? Slg { get; set; }

        [JsonProperty("stadium_type")]
        public string StadiumType { get; set; }

        [JsonProperty("start")]
        public int? Start { get; set; }

        [JsonProperty("surface")]
        public string Surface { get; set; }

        [JsonProperty("svo")]
        public int? Svo { get; set; }

        [JsonProperty("t")]
        public int? T { get; set; }

        [JsonProperty("team_loss")]
        public int? TeamLoss { get; set; }

        [JsonProperty("team_win")]
        public int? TeamWin { get; set; }

        /// <summary>
        /// time_zone is a single string here, while TimeZones holds separate away, home and venue
        /// values.
        /// </summary>
        [JsonProperty("time_zone")]
        public string TimeZone { get; set; }

        [JsonProperty("win")]
        public int? Win { get; set; }
    }
}
