/*
 * Shared settings for leaders pages. They store the chosen stat category, which defaults to
 * "points", while each subclass supplies the category options. The options are not serialized, and
 * Sync copies the category from any other leaders page.
 */
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Basketball.Projects
{
    public abstract class LeadersPageProperties : PageProperties
    {
        private string _statCategory = "points";

        [XmlAttribute("stat-category")]
        [DefaultValue("points")]
        public string StatCategory
        {
            get => _statCategory;
            set
            {
                // Skips the notifications when the value is the same.
                if (_statCategory == value) return;
                _statCategory = value;
                NotifyPropertyChanged(nameof(StatCategory));
                NotifyUiChanged();
            }
        }

        [XmlIgnore]
        public abstract Dictionary<string, string> StatCategoryOptions {get;}

        public override void Sync(PageProperties properties)
        {
            base.Sync(properties);
            if (properties is LeadersPageProperties lpp)
            {
                StatCategory = lpp.StatCategory;
            }
        }
    }
}
