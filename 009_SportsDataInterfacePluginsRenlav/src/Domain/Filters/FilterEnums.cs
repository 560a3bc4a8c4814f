/*
 * Enumerations for filter modes, range value types, range operators and game-sequence directions.
 * Each member has Description text, and each enum names EnumDescriptionTypeConverter as its
 * TypeConverter.
 */
using SportsDataInterface.Domain.Converters;
using System;
using System.ComponentModel;

namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    /// <summary>
    /// Members take implicit values from 0 upward in declaration order, so inserting or reordering
    /// a member renumbers every member after it.
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum FilterType
    {
        [Description("Includes")] Includes,
        [Description("Excludes")] Excludes,
        [Description("Range")] Range,
        [Description("Game Sequence")] GameSequence,
        [Description("Selected Game Date")] SelectedGameDate
    }

    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum FilterRangeType
    {
        [Description("Text")] Text,
        [Description("Integer")] Integer,
        [Description("Date")] Date,
        [Description("Clock")] Clock
    }

    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum FilterRangeOperator
    {
        [Description("Greater Than")] GreaterThan,
        [Description("Greater Than Or Equal To")] GreaterThanOrEqualTo,
        [Description("Less Than")] LessThan,
        [Description("Less Than Or Equal To")] LessThanOrEqualTo,
        [Description("Between")] Between,
        [Description("Not Between")] NotBetween
    }

    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum FilterGameSequenceDirection
    {
        [Description("First X Games")] FirstXGames,
        [Description("Last X Games")] LastXGames
    }
}
