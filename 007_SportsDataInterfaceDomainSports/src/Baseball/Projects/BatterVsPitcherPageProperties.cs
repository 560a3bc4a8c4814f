/*
 * Page settings for batter-versus-pitcher pages; the only behavior added to the base class is that
 * these pages are always indexed.
 */
using System.Xml.Serialization;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Baseball.Projects
{
    [XmlType(@"Domain.Sports.Baseball.Projects.BatterVsPitcherPageProperties")]
    public class BatterVsPitcherPageProperties : PageProperties
    {
        public override bool IsPageIndexed => true;
    }
}
