using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Positions PBC</summary>
    public class Positions {
        /// <summary>Entity LW</summary>
        [JsonProperty("LW")]
        public PlayersInPosition LW { get; set; }

        /// <summary>Entity C</summary>
        [JsonProperty("C")]
        public PlayersInPosition C { get; set; }

        /// <summary>Entity RW</summary>
        [JsonProperty("RW")]
        public PlayersInPosition RW { get; set; }

        /// <summary>Entity LD</summary>
        [JsonProperty("LD")]
        public PlayersInPosition LD { get; set; }

        /// <summary>Entity RD</summary>
        [JsonProperty("RD")]
        public PlayersInPosition RD { get; set; }

        /// <summary>Entity G</summary>
        [JsonProperty("G")]
        public PlayersInPosition G { get; set; }

        /// <summary>Entity PP1</summary>
        [JsonProperty("PP1")]
        public PlayersInPosition PP1 { get; set; }

        /// <summary>Entity PP2</summary>
        [JsonProperty("PP2")]
        public PlayersInPosition PP2 { get; set; }

    }
}
