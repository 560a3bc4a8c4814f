/*
 * Turns a DragAndDropOperation between two project-entity view models into a copy or move inside
 * the model lists behind them. Execute and CanExecute both unwrap the view models' Model entities
 * and ask CanPerformDrop, which rejects moves that would leave the order unchanged. Execute then
 * calls BeginDrop, PerformDrop and EndDrop in that order. Subclasses decide how an entity is
 * cloned and which list holds a destination's children, and may hook the empty begin and end
 * steps.
 */
using System.Collections;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interaction;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Common.Commands.Projects
{
    public abstract class BaseDragAndDropCommand : BaseProjectCommand
    {
        /// <summary>
        /// Returns the copy used for a Copy drop; returning null cancels the insert, and Clone then
        /// stamps any copy with a new id.
        /// </summary>
        protected abstract IProjectEntity CloneEntity(IProjectEntity entity);

        /// <summary>
        /// Returns the list an Into drop appends to, meaning the destination's own children rather
        /// than the list of its siblings.
        /// </summary>
        protected abstract IList GetChildContainer(IProjectEntity entity);

        protected virtual IProjectEntity Clone(IProjectEntity entity)
        {
            IProjectEntity clone = CloneEntity(entity);

            if (clone != null)
            {
                // A new id keeps the copy from sharing the source's id.
                clone.Id = ProjectManager.GenerateProjectEntityId();
            }

            return clone;
        }

        /// <summary>
        /// Empty hook that runs after the drop is validated and before any list is changed.
        /// </summary>
        protected virtual void BeginDrop(IProjectEntity source, IProjectEntity destination,
            DragAndDropMode mode, DragAndDropLocation location)
        {

        }

        /// <summary>
        /// Empty hook that runs after PerformDrop has changed the lists.
        /// </summary>
        protected virtual void EndDrop(IProjectEntity source, IProjectEntity destination,
            DragAndDropMode mode, DragAndDropLocation location)
        {

        }

        protected virtual void PerformDrop(IProjectEntity source, IProjectEntity destination,
            DragAndDropMode mode, DragAndDropLocation location)
        {
            IList container = destination.Container;

            // Above and Below insert among the destination's siblings, while Into appends to the
            // destination's child list.
            if (location == DragAndDropLocation.Into)
            {
                container = GetChildContainer(destination);
            }

            IProjectEntity dropEntity = null;

            switch (mode)
            {
                case DragAndDropMode.Copy:

                    dropEntity = Clone(source);

                    break;

                case DragAndDropMode.Move:

                    // Moving into the list that already holds the source would change nothing, so
                    // the method returns before removing anything.
                    if (source.Container == container && location == DragAndDropLocation.Into)
                    {
                        return;
                    }

                    dropEntity = source;

                    // The removal happens before the index lookup below, so that IndexOf sees the
                    // shifted list. For example, with [S, A, D] and S dropped below D, removal
                    // gives [A, D], D is at index 1, and the insert at 2 gives [A, D, S].
                    source.Container.Remove(source);

                    break;
            }

            if (dropEntity != null)
            {
                // For Into this index is not used, because the entity is appended.
                var index = container.IndexOf(destination);

                switch (location)
                {
                    case DragAndDropLocation.Above:

                        container.Insert(index, dropEntity);

                        break;

                    case DragAndDropLocation.Below:

                        // The pre-increment places the entity just after the destination.
                        container.Insert(++index, dropEntity);

                        break;

                    case DragAndDropLocation.Into:

                        container.Add(dropEntity);

                        break;
                }
            }
        }

        protected virtual bool CanPerformDrop(IProjectEntity source, IProjectEntity destination,
            DragAndDropMode mode, DragAndDropLocation location)
        {
            if (source == null || destination == null)
            {
                return false;
            }

            // Only a move within the same list can be a no-op, so copies always pass. For Above,
            // dropping onto the source itself or onto the next item changes nothing (for example
            // source 2 and destination 3). For Below, dropping onto itself or onto the previous
            // item changes nothing. Into always passes here.
            if (mode != DragAndDropMode.Copy && source.Container == destination.Container)
            {
                var sourceIndex = source.Container.IndexOf(source);

                var destIndex = destination.Container.IndexOf(destination);

                switch (location)
                {
                    case DragAndDropLocation.Above:

                        if (sourceIndex == destIndex || (sourceIndex + 1) == destIndex)
                        {
                            return false;
                        }

                        break;

                    case DragAndDropLocation.Below:

                        if (sourceIndex == destIndex || (sourceIndex - 1) == destIndex)
                        {
                            return false;
                        }

                        break;
                }
            }

            return true;
        }

        public override void Execute(object parameter)
        {
            // Other parameter types, or a source or destination that is not a project-entity view
            // model, are ignored without any change.
            if (parameter is DragAndDropOperation dropOperation)
            {
                IProjectEntity source;
                IProjectEntity destination;

                if (dropOperation.Source is IProjectEntityViewModel sourceViewModel)
                {
                    source = sourceViewModel.Model;
                }
                else
                {
                    return;
                }

                if (dropOperation.Destination is IProjectEntityViewModel destinationViewModel)
                {
                    destination = destinationViewModel.Model;
                }
                else
                {
                    return;
                }

                DragAndDropMode mode = dropOperation.Mode;
                DragAndDropLocation location = dropOperation.Location;

                // The check is repeated here because Execute can be called without a prior
                // CanExecute.
                if (!CanPerformDrop(source, destination, mode, location))
                {
                    return;
                }

                BeginDrop(source, destination, mode, location);

                PerformDrop(source, destination, mode, location);

                EndDrop(source, destination, mode, location);
            }
        }

        public override bool CanExecute(object parameter)
        {
            // Unwraps the operation the same way as Execute and returns false wherever Execute
            // would return without dropping.
            if (parameter is DragAndDropOperation dropOperation)
            {
                IProjectEntity source;
                IProjectEntity destination;

                if (dropOperation.Source is IProjectEntityViewModel sourceViewModel)
                {
                    source = sourceViewModel.Model;
                }
                else
                {
                    return false;
                }

                if (dropOperation.Destination is IProjectEntityViewModel destinationViewModel)
                {
                    destination = destinationViewModel.Model;
                }
                else
                {
                    return false;
                }

                DragAndDropMode mode = dropOperation.Mode;
                DragAndDropLocation location = dropOperation.Location;

                return CanPerformDrop(source, destination, mode, location);
            }

            return false;
        }
    }
}
