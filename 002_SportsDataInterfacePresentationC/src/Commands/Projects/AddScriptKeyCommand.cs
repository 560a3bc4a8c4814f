/*
 * A command that adds a ScriptKey. The default factory names it "key" plus the next count. A key
 * built by a caller factory is renamed to a name unique within its container, and the project is
 * then saved.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public class AddScriptKeyCommand : AddProjectEntityCommand<ScriptKey>
    {
        /// <summary>
        /// This flag is set only by the factory constructor, and only then does Execute rename
        /// Model and save.
        /// </summary>
        private bool _duplicated = false;

        public AddScriptKeyCommand( ProjectEntityCollection<ScriptKey> container )
            : base( container, () => new ScriptKey { Name = string.Format( "key{0}", container.Count + 1 ) } ) { }

        public AddScriptKeyCommand( ProjectEntityCollection<ScriptKey> container, Func<ScriptKey> createMethod ) : base( container, createMethod )
        {
            _duplicated = true;
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);

            // Renames a created key to a name that is unique within its container, then saves.
            if (_duplicated && Model != null)
            {
                Model.Name = ProjectManager.GenerateUniqueScriptKeyName(Model.Container, Model.Name);
                ProjectManager.Save();
            }
        }
    }
}
