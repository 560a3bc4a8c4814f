/*
 * Creates a project entity through a supplied factory, gives it a generated id if it has none,
 * adds it to the given collection and saves the project.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Collections;
using System;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public abstract class AddProjectEntityCommand<TModel> : BaseProjectCommand
        where TModel : ProjectEntity<TModel>
    {
        protected TModel Model = default;

        protected ProjectEntityCollection<TModel> Container;

        protected Func<TModel> CreateMethod;

        public AddProjectEntityCommand(ProjectEntityCollection<TModel> container, Func<TModel> createMethod)
        {
            Container = container;
            CreateMethod = createMethod;
        }

        public override void Execute(object parameter)
        {
            Model = CreateMethod.Invoke();

            // A factory that returns null makes the command do nothing, with no add and no save.
            if (Model != null)
            {
                // An id already set by the factory is kept as it is.
                if (string.IsNullOrEmpty(Model.Id) && ProjectManager != null)
                {
                    Model.Id = ProjectManager.GenerateProjectEntityId();
                }

                Container.Add(Model);

                ProjectManager.Save();
            }
        }
    }
}
