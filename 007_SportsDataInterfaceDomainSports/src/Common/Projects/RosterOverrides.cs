/*
 * A plain list of RosterOverrideCollection entries that adds nothing to List<T>.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Sports.Common.Projects
{
    public class RosterOverrides : List<RosterOverrideCollection>
    {
        public RosterOverrides() : base()
        {
        }
    }
}
