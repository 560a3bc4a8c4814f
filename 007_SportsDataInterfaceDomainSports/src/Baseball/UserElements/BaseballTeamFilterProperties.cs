/*
 * Baseball team filter properties; the class declares no members and only gives
 * TeamFilterProperties a baseball XML type name.
 */
using SportsDataInterface.Domain.Sports.Common.UserElements;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
	[XmlType("Domain.Sports.Baseball.UserElements.BaseballTeamFilterProperties")]
	public class BaseballTeamFilterProperties : TeamFilterProperties
	{
	}
}
