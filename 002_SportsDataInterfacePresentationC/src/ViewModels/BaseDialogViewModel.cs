using System;
using SportsDataInterface.Presentation.Common.Commands;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    /// <summary>
    /// Closing only records a result and raises Closed. Nothing here closes a window, so the view
    /// has to react to Closed.
    /// </summary>
    public class BaseDialogViewModel: BaseViewModel
    {
        /// <summary>
        /// Event that fires when the dialog is finished and it's safe
        /// to close the window this view model is bound to.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// The result of the dialog. Usually bound to the DialogResult of the
        /// dialog window.
        /// </summary>
        public bool? DialogResult { get; private set; }

        /// <summary>
        /// Closes the dialog with a specific result.
        /// </summary>
        /// <param name="result">The dialog result.</param>
        protected virtual void Close(bool? result)
        {
            // The result is stored before Closed fires, so handlers read the final value. Cancel
            // always closes with false.
            DialogResult = result;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the command that closes the dialog.
        /// </summary>
        public ICommand CancelCommand => new RelayCommand(_ => Close(false));
    }
}
