/*
 * Turns configuration into default formatting values and reads them back by key. The base
 * formatting groups load first. When the configuration is a SportConfiguration, its category and
 * split trees are flattened the same way, one AddDefaultValue call per attribute, keyed by group
 * key, item key and property name. The Format methods look values up with that same three-part
 * key, and subclasses can override any step.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Services;
using SportsDataInterface.Domain.Utilities;

namespace SportsDataInterface.Domain.Sports.Common.Configuration
{
    public abstract class SportFormattingManager : BaseFormattingManager
    {
        #region Overrides

        /// <summary>
        /// The type check lets a plain BaseConfiguration load without the sport tables.
        /// </summary>
        protected override void LoadDefaultValuesFromConfiguration(BaseConfiguration configuration)
        {
            // Add formats
            foreach (var group in configuration.FormattingConfiguration.Groups)
                foreach (var item in group.Items)
                    AddDefaultValue(group.Key, item.Key, nameof(FormattingItem.Default), item.Default);

            // Check for sports configuration
            if (configuration is SportConfiguration sportConfiguration)
                LoadDefaultValuesFromSportConfiguration(sportConfiguration);
        }

        /// <summary>
        /// The property name passed is the nameof string, so a category with key "pts" in group
        /// "stats" stores its Short text under ("stats", "pts", "Short"). Readers must pass exactly
        /// that string. Empty attribute values are registered too.
        /// </summary>
        protected virtual void LoadDefaultValuesFromSportConfiguration(SportConfiguration configuration)
        {
            // Add formats
            foreach (var categoryGroup in configuration.StatCategoriesConfiguration.Groups)
                foreach (var categoryItem in categoryGroup.Items)
                {
                    AddDefaultValue(categoryGroup.Key, categoryItem.Key, nameof(StatCategoriesItem.Full), categoryItem.Full);
                    AddDefaultValue(categoryGroup.Key, categoryItem.Key, nameof(StatCategoriesItem.Short), categoryItem.Short);
                    AddDefaultValue(categoryGroup.Key, categoryItem.Key, nameof(StatCategoriesItem.LabelPlural), categoryItem.LabelPlural);
                    AddDefaultValue(categoryGroup.Key, categoryItem.Key, nameof(StatCategoriesItem.LabelSingle), categoryItem.LabelSingle);
                    AddDefaultValue(categoryGroup.Key, categoryItem.Key, nameof(StatCategoriesItem.Custom1), categoryItem.Custom1);
                    AddDefaultValue(categoryGroup.Key, categoryItem.Key, nameof(StatCategoriesItem.Custom2), categoryItem.Custom2);
                    AddDefaultValue(categoryGroup.Key, categoryItem.Key, nameof(StatCategoriesItem.Custom3), categoryItem.Custom3);
                }

            // Add formats
            foreach (var splitGroup in configuration.StatSplitsConfiguration.Groups)
                foreach (var splitItem in splitGroup.Items)
                {
                    // Splits go through the same AddDefaultValue call as categories, and nothing
                    // in the key marks them as splits; only the group key keeps the two tables
                    // apart.
                    AddDefaultValue(splitGroup.Key, splitItem.Key, nameof(StatSplitsItem.Full), splitItem.Full);
                    AddDefaultValue(splitGroup.Key, splitItem.Key, nameof(StatSplitsItem.Short), splitItem.Short);
                    AddDefaultValue(splitGroup.Key, splitItem.Key, nameof(StatSplitsItem.Custom1), splitItem.Custom1);
                    AddDefaultValue(splitGroup.Key, splitItem.Key, nameof(StatSplitsItem.Custom2), splitItem.Custom2);
                    AddDefaultValue(splitGroup.Key, splitItem.Key, nameof(StatSplitsItem.Custom3), splitItem.Custom3);
                }
        }

        #endregion
        #region Formatting Methods

        /// <summary>
        /// Reads back a value loaded above using the same group, item and property key. The base
        /// version uses only those three arguments.
        /// </summary>
        public virtual string FormatStatCategory(IDataService dataService, string groupKey, string id, string property)
        {
            return this.GetProperty<string>(groupKey, id, property);
        }

        public virtual string FormatStatSplit(IDataService dataService, string groupKey, string id, string property)
        {
            return this.GetProperty<string>(groupKey, id, property);
        }

        /// <summary>
        /// A null game returns null instead of throwing. Otherwise the scheduled date and time are
        /// formatted by Formatting.FormatTime.
        /// </summary>
        public virtual string FormatStartTime(IGameData gameData)
        {
            // Handle Null
            if (gameData == null)
                return null;

            // Format the scheduled time
            return Formatting.FormatTime(gameData.ScheduledDateTime);
        }

        #endregion
        #region Constructors

        protected SportFormattingManager()
        {

        }

        #endregion
    }
}
