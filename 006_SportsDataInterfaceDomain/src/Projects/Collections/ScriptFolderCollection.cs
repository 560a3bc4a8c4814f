/*
 * Closes ProjectEntityCollection over ScriptFolder; all behaviour is inherited, since the
 * constructor just calls base.
 */
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Projects.Collections
{
    public class ScriptFolderCollection : ProjectEntityCollection<ScriptFolder>
    {
        public ScriptFolderCollection()
            : base()
        {

        }

    }
}
