/*
 * Adds a lineup selection, serialized as the "selection" XML attribute and defaulting to
 * CurrentLineups, to the baseball team filter properties. Sync copies it over after the base
 * fields.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
    [XmlType("Domain.Sports.Baseball.UserElements.BaseballLineupsFilterProperties")]
    public class BaseballLineupsFilterProperties : BaseballTeamFilterProperties
    {
        [XmlAttribute("selection")]
        [DefaultValue(BaseballLineupsSelection.CurrentLineups)]
        public BaseballLineupsSelection Selection
        {
            get => _selection;
            // The change is raised only when the value actually differs, so a Sync that copies an
            // equal value stays silent.
            set { if (_selection != value) { _selection = value; NotifyPropertyChanged(nameof(Selection)); } }
        }
        private BaseballLineupsSelection _selection = BaseballLineupsSelection.CurrentLineups;

        public override void Sync(Domain.UserElements.UserElementProperties properties)
        {
            base.Sync(properties);
            // Properties of any other type receive only the base sync.
            if (properties is BaseballLineupsFilterProperties lineupsData)
            {
                Selection = lineupsData.Selection;
            }
        }
    }
}
