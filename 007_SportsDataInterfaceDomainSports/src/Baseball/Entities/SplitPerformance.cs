/*
 * Performance tagged with a SplitType, such as this season or last season.
 */
namespace SportsDataInterface.Domain.Sports.Baseball.Entities
{
    public class SplitPerformance
        : Performance
    {
        public SplitPerformance() { }

        public SplitPerformance(SplitPerformance clone)
            : base(clone)
        {
            SplitType = clone.SplitType;
        }

        /// <summary>
        /// Sums the historical split and one game through the base range constructor, keeping the
        /// historical SplitType. For example, 10 season hits plus 2 game hits gives 12.
        /// </summary>
        public SplitPerformance(SplitPerformance historical, Performance game)
            : base(new[] { historical, game })
        {
            SplitType = historical.SplitType;
        }

        public SplitType SplitType { get; set; }
    }
}
