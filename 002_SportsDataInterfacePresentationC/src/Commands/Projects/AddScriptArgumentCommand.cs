/*
 * A command that adds a ScriptArgument. The default factory names it "arg" plus the next count. An
 * argument built by a caller factory gets a name made unique within its container after creation,
 * and the project is then saved.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddScriptArgumentCommand : AddProjectEntityCommand<ScriptArgument>
    {
        /// <summary>
        /// This flag is set only by the factory constructor. It makes Execute rename Model and call
        /// ProjectManager.Save.
        /// </summary>
        private bool _duplicated = false;

        public AddScriptArgumentCommand( ProjectEntityCollection<ScriptArgument> container )
            : base( container, () => new ScriptArgument { Name = string.Format( "arg{0}", container.Count + 1 ) } ) { }

        public AddScriptArgumentCommand( ProjectEntityCollection<ScriptArgument> container, Func<ScriptArgument> createMethod ) : base( container, createMethod )
        {
            _duplicated = true;
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);

            // Renames a created argument to a name that is unique within its container, then
            // saves.
            if (_duplicated && Model != null)
            {
                Model.Name = ProjectManager.GenerateUniqueScriptArgumentName(Model.Container,
                    Model.Name);
                ProjectManager.Save();
            }
        }
    }
}
