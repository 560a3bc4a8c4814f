/*
 * A command that adds a Page of a given PageType, named by how many pages of that type already
 * exist. After the base Execute has run, it makes the resulting Model the selected page in the
 * project state. A second constructor takes a caller factory and skips the naming.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddPageCommand : AddProjectEntityCommand<Page>
    {
        public AddPageCommand( ProjectEntityCollection<Page> container, PageType type )
            : base( container, () => new Page { Name = GetName( container, type ), Type = type } )
        {
        }

        public AddPageCommand( ProjectEntityCollection<Page> container, Func<Page> createMethod ) : base( container, createMethod )
        {
        }

        /// <summary>
        /// The page is selected only when both Model and ProjectState are non-null, so an Execute
        /// that produced nothing leaves the current selection alone.
        /// </summary>
        public override void Execute(object parameter)
        {
            base.Execute(parameter);

            if (Model != null && ProjectState != null)
            {
                ProjectState.SelectedPage = Model;
            }
        }

        private static string GetName( IEnumerable<Page> container, PageType type )
        {
            // Only pages of the same type are counted. With three pages, one of them a Request
            // page, a new Request page is named "Request Page 2".
            int count = container.Where( x => x.Type == type ).Count() + 1;
            switch ( type )
            {
                case PageType.Request:
                    return string.Format("Request Page {0}", count);
                case PageType.Linked:
                    return string.Format("Linked Page {0}", count);
                case PageType.LiveInsert:
                    return string.Format("Live Insert {0}", count);
                // Any other PageType throws. This happens when the factory runs during Execute,
                // not when the command is built.
                default:
			        throw new InvalidOperationException( "No page type specified" );
            }
        }
    }
}
