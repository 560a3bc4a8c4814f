/*
 * Base settings for a team filter. The mode is serialized as the XML attribute "mode", defaults to
 * Selectable, and raises a change notification only when the value actually changes.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using SportsDataInterface.Domain.UserElements;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
  public abstract class TeamFilterProperties : UserElementProperties
  {
    [XmlAttribute("mode")]
    [DefaultValue(TeamFilterMode.Selectable)]
    public TeamFilterMode Mode { get { return _mode; } set { if (_mode == value) return;
      _mode = value; NotifyPropertyChanged();
    } }

    /// <summary>
    /// Copies the mode only when the source is a TeamFilterProperties; any other type gets just the
    /// base sync.
    /// </summary>
    public override void Sync(UserElementProperties properties) {
      base.Sync(properties);

      var temp = properties as TeamFilterProperties;

      if (temp != null) {
        Mode = temp.Mode;
      }
    }

    protected TeamFilterProperties() { }

    TeamFilterMode _mode = TeamFilterMode.Selectable;
  }
}
