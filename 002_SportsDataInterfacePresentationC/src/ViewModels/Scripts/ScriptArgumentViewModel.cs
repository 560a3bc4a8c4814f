using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Commands.Projects;
using SportsDataInterface.Presentation.Common.Interaction;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.ViewModels.Scripts
{
    /// <summary>
    /// Draggable view model for a script argument. Its commands are built once from the model given
    /// at construction.
    /// </summary>
    public class ScriptArgumentViewModel
        : ProjectEntityViewModel<ScriptArgument>, IDraggable
    {
        /// <summary>
        /// Stores r whether or not the argument is in a dragging state.
        /// </summary>
        private bool _isDragging = false;

        public ScriptArgumentViewModel(ScriptArgument model)
            : base(model)
        {
            // The commands capture this model, so replacing Model later does not retarget them.
            RemoveScriptArgumentCommand = new RemoveScriptArgumentCommand(model);
            // Duplication is passed as a factory that builds a new ScriptArgument from this one
            // and adds it to the same container.
            DuplicateScriptArgumentCommand = new AddScriptArgumentCommand(model.Container, () => new ScriptArgument(model));
            MoveScriptArgumentCommand = new MoveScriptArgumentCommand(model);
        }

        /// <summary>
        /// Gets or sets whether or not the argument is in a dragging state.
        /// </summary>
        public bool IsDragging
        {
            get
            {
                return _isDragging;
            }

            set
            {
                // Raises only on a real change, so setting the same drag state twice notifies
                // once.
                if (_isDragging != value)
                {
                    _isDragging = value;
                    NotifyPropertyChanged(nameof(IsDragging));
                }
            }
        }

        /// <summary>
        /// Gets the tooltip text.
        /// </summary>
        public string ToolTip => "Script Argument: " + Model.Name;

        /// <summary>
        /// Gets the command to remove the argument.
        /// </summary>
        public ICommand RemoveScriptArgumentCommand { get; }

        /// <summary>
        /// Gets the command to duplicate the argument.
        /// </summary>
        public ICommand DuplicateScriptArgumentCommand { get; }

        /// <summary>
        /// Gets the command to move the argument.
        /// </summary>
        public ICommand MoveScriptArgumentCommand { get; }
    }
}
