/*
 * A command that adds a PageFolder. The default factory names it from the collection's count; the
 * other constructor takes a caller factory.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddPageFolderCommand : AddProjectEntityCommand<PageFolder>
    {
        /// <summary>
        /// The count is read when the factory runs. With one folder already present, the new one is
        /// named "Page Folder 2".
        /// </summary>
        public AddPageFolderCommand( ProjectEntityCollection<PageFolder> container )
            : base( container, () => new PageFolder { Name = string.Format( "Page Folder {0}", container.Count + 1 ) } ) { }

        public AddPageFolderCommand( ProjectEntityCollection<PageFolder> container, Func<PageFolder> createMethod ) : base( container, createMethod ) { }
    }
}
