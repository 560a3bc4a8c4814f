/*
 * Defines the XML-serializable shape of the formatting defaults. A configuration holds a
 * Formatting element made of Group elements, each group holds Item elements, and each item carries
 * a key and a default value as attributes. The explicit interface properties expose the same lists
 * through the read-only configuration interfaces.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Configuration {
    public abstract class BaseConfiguration {
        [XmlElement("Formatting")]
        public FormattingConfiguration FormattingConfiguration { get; set; } = new FormattingConfiguration();
    }

    public abstract class BaseConfigurationItem {
        [XmlAttribute("key")]
        public string Key { get; set; } = string.Empty;
    }

    public class ProjectConfiguration : BaseConfiguration {
    }

    public class FormattingConfiguration : IConfiguration {
        [XmlElement("Group")]
        public List<FormattingGroup> Groups { get; } = new List<FormattingGroup>();

        IEnumerable<IConfigurationGroup> IConfiguration.Groups {
            get => Groups;
        }
    }

    public class FormattingGroup : BaseConfigurationItem, IConfigurationGroup {
        [XmlElement("Item")]
        public List<FormattingItem> Items { get; } = new List<FormattingItem>();

        IEnumerable<IConfigurationItem> IConfigurationGroup.Items {
            get => Items;
        }
    }

    public class FormattingItem : BaseConfigurationItem, IConfigurationItem {
        [XmlAttribute("default")]
        public string Default { get; set; } = string.Empty;
    }
}
