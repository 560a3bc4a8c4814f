/*
 * Overrides the block settings inherited from TeamPageProperties with a block size of 2 and block
 * values from 0 to 99.
 */
namespace SportsDataInterface.Domain.Sports.Common.Projects
{
    public class PlayerPageProperties : TeamPageProperties
    {
        public PlayerPageProperties() : base()
        {
        }

        public override int BlockSize { get { return 2; } }
        public override int MinimumBlockValue { get { return 0; } }
        public override int MaximumBlockValue { get { return 99; } }
    }
}
