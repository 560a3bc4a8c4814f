/*
 * Describes one report column as the reports API returns it in both report and metadata responses,
 * with Json.NET mapping each camel-case JSON key onto a property.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports
{
    public class Column
    {
        /// <summary>
        /// DefaultValueHandling.Populate together with DefaultValue makes Json.NET assign the
        /// declared default when a key is missing from the JSON, so a response without "id" gives
        /// an empty string rather than null; the initializers give objects built in code the same
        /// values.
        /// </summary>
        [JsonProperty("id", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string Id { get; set; } = string.Empty;
        [JsonProperty("type", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string Type { get; set; } = string.Empty;
        [JsonProperty("name", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string Name { get; set; } = string.Empty;
        [JsonProperty("format", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string Format { get; set; } = string.Empty;
        [JsonProperty("key", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string Key { get; set; } = string.Empty;
        [JsonProperty("includedPropertyId", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string IncludedPropertyId { get; set; } = string.Empty;
        /// <summary>
        /// By the same Populate rule, a missing "sorted" reads as false and a missing
        /// "sortPriority" reads as 0.
        /// </summary>
        [JsonProperty("sorted", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue(false)] public bool Sorted { get; set; } = false;
        [JsonProperty("sortDirection", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string SortDirection { get; set; } = string.Empty;
        [JsonProperty("sortPriority", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue(0)] public int SortPriority { get; set; } = 0;
        [JsonProperty("abbreviation", DefaultValueHandling = DefaultValueHandling.Populate)][DefaultValue("")] public string Abbreviation { get; set; } = string.Empty;
    }
}
