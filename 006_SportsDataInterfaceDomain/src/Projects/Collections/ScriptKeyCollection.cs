/*
 * Closes ProjectEntityCollection over ScriptKey, adding only a parameterless constructor that
 * calls the base one.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Projects.Collections
{
    public class ScriptKeyCollection : ProjectEntityCollection<ScriptKey>
    {
        public ScriptKeyCollection()
            : base()
        {

        }

    }
}
