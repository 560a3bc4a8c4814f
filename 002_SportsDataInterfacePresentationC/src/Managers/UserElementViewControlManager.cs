using System;

using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Common.Managers
{
    public static class UserElementViewControlManager
    {
        /// <summary>
        /// Replaces the control's view model with a new T built from its UserElement, releasing the
        /// old one first.
        /// </summary>
        public static void UpdateDataContext<T>(IUserElementViewControl control) where T : BaseUserElementViewModel
        {
            if (control == null) return;

            // Cache the data context if it is of the proper type so we can discard it. This won't do anything unless
            // it is of the proper type
            T viewModel = control.DataContext as T;
            // Only a data context of type T is released; any other kind is overwritten without
            // being released.
            viewModel?.Release();

            if (control.UserElement != null)
            {
                // T must have a public constructor that takes the user element's type, or this
                // throws at run time.
                control.DataContext = Activator.CreateInstance(typeof(T), control.UserElement);
            }
            else
            {
                control.DataContext = null;
            }
        }
    }
}
