/*
 * A command that adds a ScriptFolder. The default factory names it from the collection's count;
 * the other constructor takes a caller factory.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddScriptFolderCommand : AddProjectEntityCommand<ScriptFolder>
    {
        /// <summary>
        /// The count is read when the factory runs. With three folders present, the new one is
        /// named "Script Folder 4".
        /// </summary>
        public AddScriptFolderCommand( ProjectEntityCollection<ScriptFolder> container )
            : base( container, () => new ScriptFolder { Name = string.Format( "Script Folder {0}", container.Count + 1 ) } ) { }

        public AddScriptFolderCommand( ProjectEntityCollection<ScriptFolder> container, Func<ScriptFolder> createMethod ) : base( container, createMethod ) { }
    }
}
