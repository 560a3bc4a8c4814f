/*
 * One column entry from a sport's XML mapping resource, each field read from the XML attribute of
 * that name.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Mapping
{
    public class ColumnMapping
    {
        [XmlAttribute("id")]
        public string Id { get; set; } = string.Empty;

        [XmlAttribute("type")]
        public string Type { get; set; } = string.Empty;

        [XmlAttribute("name")]
        public string Name { get; set; } = string.Empty;

        [XmlAttribute("format")]
        public string Format { get; set; } = string.Empty;

        [XmlAttribute("key")]
        public string Key { get; set; } = string.Empty;

        [XmlAttribute("abbreviation")]
        public string Abbreviation { get; set; } = string.Empty;

        /// <summary>
        /// Key for looking up a column by token; the mapper's loader throws if two entries in the
        /// resource share one.
        /// </summary>
        [XmlAttribute("token-name")]
        public string TokenName { get; set; } = string.Empty;

        /// <summary>
        /// Marks a column whose cells hold a player id from the provider named in IdProviderName.
        /// ColumnMapper uses these columns to match report rows to roster players.
        /// </summary>
        [XmlAttribute("is-primary-player-id")]
        [DefaultValue(false)]
        public bool IsPrimaryPlayerId { get; set; } = false;

        [XmlAttribute("is-primary-team-id")]
        [DefaultValue(false)]
        public bool IsPrimaryTeamId { get; set; } = false;

        [XmlAttribute("id-provider-name")]
        [DefaultValue("")]
        public string IdProviderName { get; set; } = string.Empty;

        [XmlAttribute("stat-format")]
        [DefaultValue("")]
        public string StatFormat { get; set; } = string.Empty;
    }
}
