/*
 * Abstract base for leader page settings. Subclasses supply the selectable stat category options,
 * while the chosen category is a serialized string attribute that defaults to "points".
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Baseball.Projects
{
    public abstract class LeadersPageProperties : PageProperties
    {
        private string _statCategory = @"points";

        /// <summary>
        /// Not written to XML; only the chosen StatCategory is serialized, and each subclass
        /// decides which options it offers.
        /// </summary>
        [XmlIgnore]
        public abstract Dictionary<string, string> StatCategoryOptions
        {
            get;
        }

        [XmlAttribute(@"stat-category")]
        [DefaultValue(@"points")]
        public string StatCategory
        {
            get => _statCategory;
            set
            {
                // Strings compare by value, so assigning the same text again raises no
                // notifications.
                if (_statCategory == value) return;
                _statCategory = value;
                NotifyPropertyChanged(nameof(StatCategory));
                NotifyUiChanged();
            }
        }
    }
}
