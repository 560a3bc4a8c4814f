/*
 * A command that adds a Field to a project collection. The default factory names the new field's
 * tab after the collection's size; the other constructor takes a caller-supplied factory.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddFieldCommand : AddProjectEntityCommand<Field>
    {
        /// <summary>
        /// The lambda reads container.Count when it runs, not when the command is built. So if two
        /// fields already exist, the new one gets the tab "Tab 3".
        /// </summary>
        public AddFieldCommand( ProjectEntityCollection<Field> container )
            : base( container, () => new Field { Tab = string.Format( "Tab {0}", container.Count + 1 ) } ) { }

        public AddFieldCommand( ProjectEntityCollection<Field> container, Func<Field> createMethod ) : base( container, createMethod ) { }
    }
}
