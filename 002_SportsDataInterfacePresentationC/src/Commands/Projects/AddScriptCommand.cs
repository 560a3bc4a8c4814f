/*
 * A command that adds a Script of a given ScriptType, optionally with starting code. The project
 * manager generates a unique name for it. After the base Execute has run, Model becomes the
 * selected script in the project state.
 */
using System;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddScriptCommand : AddProjectEntityCommand<Script>
    {
        public AddScriptCommand( ProjectEntityCollection<Script> container, ScriptType type )
            : base( container, () => new Script { Name = GetName( type ), Type = type } )
        {
        }

        /// <summary>
        /// This works like the type-only constructor but also fills Code with the given text.
        /// </summary>
        public AddScriptCommand( ProjectEntityCollection<Script> container, ScriptType type, string code )
            : base( container, () => new Script { Name = GetName( type ), Type = type, Code = code } )
        {
        }

        public AddScriptCommand( ProjectEntityCollection<Script> container, Func<Script> createMethod ) : base( container, createMethod )
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            // Model is assigned to SelectedScript as is, right after base.Execute.
            ProjectState.SelectedScript = Model;
        }

        /// <summary>
        /// Each type has a base name, "User Script" or "helper", and
        /// ProjectManager.GenerateUniqueScriptName builds the final name from it. Any other
        /// ScriptType throws InvalidOperationException when the factory runs.
        /// </summary>
        private static string GetName( ScriptType type )
        {
            switch ( type )
            {
                case ScriptType.CustomField:
                    return ProjectManager.GenerateUniqueScriptName( "User Script" );
                case ScriptType.Helper:
                    return ProjectManager.GenerateUniqueScriptName( "helper" );
                default:
			        throw new InvalidOperationException( "No script type specified" );
            }
        }
    }
}
