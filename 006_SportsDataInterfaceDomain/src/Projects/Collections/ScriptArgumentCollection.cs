/*
 * Closes ProjectEntityCollection over ScriptArgument; all behaviour is inherited, since the
 * constructor just calls base.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Projects.Collections
{
    public class ScriptArgumentCollection : ProjectEntityCollection<ScriptArgument>
    {
        public ScriptArgumentCollection()
            : base()
        {

        }

    }
}
