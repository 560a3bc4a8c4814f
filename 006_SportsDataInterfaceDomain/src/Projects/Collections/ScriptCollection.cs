/*
 * Closes ProjectEntityCollection over Script, adding only a parameterless constructor that calls
 * the base one.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Projects.Collections
{
    public class ScriptCollection : ProjectEntityCollection<Script>
    {
        public ScriptCollection()
            : base()
        {

        }

    }
}
