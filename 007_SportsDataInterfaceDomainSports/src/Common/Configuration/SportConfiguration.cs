/*
 * Defines the XML-serializable tree of stat categories and stat splits that a sport configuration
 * carries on top of the base configuration. Each configuration holds Group elements, and each
 * group holds Item elements whose attributes supply display strings. SportFormattingManager walks
 * this tree and registers each attribute value under the group key, the item key and the property
 * name.
 */
using SportsDataInterface.Domain.Configuration;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.Configuration
{
    public abstract class SportConfiguration : BaseConfiguration
    {
        #region Properties

        /// <summary>
        /// Initialized so that a configuration without this element still has empty groups rather
        /// than null, which the formatting manager's foreach loops need.
        /// </summary>
        public StatCategoriesConfiguration StatCategoriesConfiguration { get; set; } = new StatCategoriesConfiguration();
        public StatSplitsConfiguration StatSplitsConfiguration { get; set; } = new StatSplitsConfiguration();

        #endregion
        #region Constructors

        protected SportConfiguration()
        {

        }

        #endregion
    }

    public class StatCategoriesConfiguration
    {
        #region Properties

        /// <summary>
        /// A get-only list: XmlSerializer adds each Group element to the existing instance, so this
        /// initializer is the list that deserialization fills.
        /// </summary>
        [XmlElement(ElementName = "Group")]
        public List<StatCategoriesGroup> Groups { get; } = new List<StatCategoriesGroup>();

        #endregion
        #region Constructors

        public StatCategoriesConfiguration()
        {

        }

        #endregion
    }

    /// <summary>
    /// Key comes from BaseConfigurationItem and becomes the group part of the key for every item
    /// default.
    /// </summary>
    public class StatCategoriesGroup : BaseConfigurationItem
    {
        #region Properties

        [XmlElement(ElementName = "Item")]
        public List<StatCategoriesItem> Items { get; } = new List<StatCategoriesItem>();

        #endregion
        #region Constructors

        public StatCategoriesGroup()
        {

        }

        #endregion
    }

    public class StatCategoriesItem : BaseConfigurationItem
    {
        #region Properties

        /// <summary>
        /// Every attribute defaults to an empty string, so a missing attribute is still registered,
        /// as an empty value rather than null.
        /// </summary>
        [XmlAttribute(AttributeName = "full")]
        public string Full { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "short")]
        public string Short { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "label-plural")]
        public string LabelPlural { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "label-single")]
        public string LabelSingle { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "custom1")]
        public string Custom1 { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "custom2")]
        public string Custom2 { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "custom3")]
        public string Custom3 { get; set; } = string.Empty;

        #endregion
        #region Constructors

        public StatCategoriesItem()
        {

        }

        #endregion
    }

    /// <summary>
    /// Mirrors StatCategoriesConfiguration for splits, whose items have no label attributes.
    /// </summary>
    public class StatSplitsConfiguration
    {
        #region Properties

        [XmlElement(ElementName = "Group")]
        public List<StatSplitsGroup> Groups { get; } = new List<StatSplitsGroup>();

        #endregion
        #region Constructors

        public StatSplitsConfiguration()
        {

        }

        #endregion
    }

    public class StatSplitsGroup : BaseConfigurationItem
    {
        #region Properties

        [XmlElement(ElementName = "Item")]
        public List<StatSplitsItem> Items { get; } = new List<StatSplitsItem>();

        #endregion
        #region Constructors

        public StatSplitsGroup()
        {

        }

        #endregion
    }

    public class StatSplitsItem : BaseConfigurationItem
    {
        #region Properties

        [XmlAttribute(AttributeName = "full")]
        public string Full { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "short")]
        public string Short { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "custom1")]
        public string Custom1 { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "custom2")]
        public string Custom2 { get; set; } = string.Empty;

        [XmlAttribute(AttributeName = "custom3")]
        public string Custom3 { get; set; } = string.Empty;

        #endregion
        #region Constructors

        public StatSplitsItem()
        {

        }

        #endregion
    }
}
