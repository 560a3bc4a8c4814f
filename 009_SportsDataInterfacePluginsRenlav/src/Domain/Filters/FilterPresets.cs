/*
 * JSON shapes for saved filter presets: a list of named presets, each recording one filter's key,
 * chosen values, mode, range endpoints, and game sequence and date settings. Property names and
 * defaults match the settings on Filter, and type and rangeOperator are written as enum names
 * rather than numbers.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class FilterPresets : List<FilterPreset>
    {
        public static FilterPresets Empty => new FilterPresets();

        /// <summary>
        /// Merges another preset list into this one, with incoming presets winning on name. If this
        /// list holds A and B and the input holds B and C, the result is A, the incoming B, then C.
        /// Duplicate names within the input itself are kept.
        /// </summary>
        public void Combine(FilterPresets presets)
        {
            // Gotta remove matching presets before combining so we don't end up with dupes...
            this.RemoveAll(x => presets.Any(y => y.Name == x.Name));

            this.AddRange(presets);
        }
    }

    public class FilterPreset
    {
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("key")]
        public string Key { get; set; } = string.Empty;

        /// <summary>
        /// This property is getter-only, so Json.NET fills the existing list during deserialization
        /// rather than replacing it.
        /// </summary>
        [JsonProperty("values")]
        public List<FilterPresetValue> Values { get; } = new List<FilterPresetValue>();

        [JsonProperty("type")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [System.ComponentModel.DefaultValue(FilterType.Includes)]
        public FilterType Type { get; set; } = FilterType.Includes;

        [JsonProperty("rangeOperator")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [System.ComponentModel.DefaultValue(FilterRangeOperator.Between)]
        public FilterRangeOperator RangeOperator { get; set; } = FilterRangeOperator.Between;

        [JsonProperty("rangeValue1")]
        public FilterPresetRangeValue RangeValue1 { get; } = new FilterPresetRangeValue();

        [JsonProperty("rangeValue2")]
        public FilterPresetRangeValue RangeValue2 { get; } = new FilterPresetRangeValue();

        [JsonProperty("gameSequenceDirection")]
        [System.ComponentModel.DefaultValue(FilterGameSequenceDirection.LastXGames)]
        public FilterGameSequenceDirection GameSequenceDirection { get; set; } = FilterGameSequenceDirection.LastXGames;

        [JsonProperty("gameSequenceCount")]
        [System.ComponentModel.DefaultValue(10)]
        public int GameSequenceCount { get; set; } = 10;

        [JsonProperty("gameDateDays")]
        [System.ComponentModel.DefaultValue(1)]
        public int GameDateDays { get; set; } = 1;
    }

    public class FilterPresetValue
    {
        [JsonProperty("label")]
        public string Label { get; set; } = string.Empty;

        [JsonProperty("value")]
        public string Value { get; set; } = string.Empty;

        [JsonProperty("isVariable")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsVariable { get; set; } = false;
    }

    public class FilterPresetRangeValue
    {
        [JsonProperty("label")]
        public string Label { get; set; } = string.Empty;

        [JsonProperty("value")]
        public string Value { get; set; } = string.Empty;
    }
}
