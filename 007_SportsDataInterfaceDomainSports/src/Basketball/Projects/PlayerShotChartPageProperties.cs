/*
 * Player shot-chart pages are paged in blocks of two, with block values ranging from 0 to 99.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Basketball.Projects
{
    public abstract class PlayerShotChartPageProperties : TeamShotChartPageProperties
    {
        public override int BlockSize => 2;

        public override int MinimumBlockValue => 0;

        public override int MaximumBlockValue => 99;
    }
}
