/*
 * Declares the XML-serialisable basketball variant of player filter properties, adding nothing to
 * its base.
 */
using System.Xml.Serialization;

using TVGraphics;

using SportsDataInterface.Domain.Sports.Common.UserElements;

namespace SportsDataInterface.Domain.Sports.Basketball.UserElements
{
	[XmlType("Domain.Sports.Basketball.UserElements.BasketballPlayerFilterProperties")]
	public class BasketballPlayerFilterProperties: PlayerFilterProperties
	{
	}
}
