/*
 * Wraps WPF message boxes and Win32 file dialogs behind IApplicationDialogService so callers get
 * plain results. All confirmation methods go through the private Confirm, which turns the clicked
 * button into true or false, or null for Cancel in the three-button case. The file methods take
 * fileName by ref: it seeds the dialog and is overwritten only when the user accepts.
 */
using Microsoft.Win32;

using SportsDataInterface.Domain.Dialogs;

using System.Windows;

namespace SportsDataInterface.Presentation.Common.Dialogs
{
    public class ApplicationDialogService : IApplicationDialogService
    {
        public void Alert(string message, string caption, bool isError = false)
        {
            // An error gets the Stop icon; anything else gets Information.
            MessageBoxImage mbi = isError ? MessageBoxImage.Stop : MessageBoxImage.Information;
            MessageBox.Show(message, caption, MessageBoxButton.OK, mbi);
        }

        public bool ConfirmOkCancel(string message, string caption)
        {
            // Confirm returns null only for YesNoCancel, so "== true" just converts to bool here:
            // OK gives true and any other result gives false.
            return this.Confirm(message, caption, MessageBoxButton.OKCancel, MessageBoxResult.OK) == true;
        }

        public bool ConfirmYesNo(string message, string caption)
        {
            return this.Confirm(message, caption, MessageBoxButton.YesNo, MessageBoxResult.Yes) == true;
        }

        public bool? ConfirmYesNoCancel(string message, string caption)
        {
            // Yes gives true, No gives false and Cancel gives null, so callers must handle three
            // outcomes.
            return this.Confirm(message, caption, MessageBoxButton.YesNoCancel, MessageBoxResult.Yes);
        }

        public bool OpenFile(ref string fileName, string initialDirectory, string title, string extension, string filter)
        {
            var ofd = new OpenFileDialog
            {
                AddExtension = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = false,
                DefaultExt = extension,
                FileName = fileName,
                Filter = filter,
                InitialDirectory = initialDirectory,
                Title = title
            };

            // ShowDialog returns bool?, so a null or false result both count as not accepted and
            // leave fileName unchanged.
            if (ofd.ShowDialog() == true)
            {
                fileName = ofd.FileName;
                return true;
            }

            return false;
        }

        public bool SaveFile(ref string fileName, string initialDirectory, string title, string extension, string filter)
        {
            // Unlike OpenFile, CheckFileExists is not set, so a new file name can be chosen, and
            // AddExtension appends DefaultExt to a typed name that has no extension.
            var sfd = new SaveFileDialog
            {
                AddExtension = true,
                CheckPathExists = true,
                DefaultExt = extension,
                FileName = fileName,
                InitialDirectory = initialDirectory,
                Filter = filter,
                Title = title
            };
                
            if (sfd.ShowDialog() == true)
            {
                fileName = sfd.FileName;
                return true;
            }

            return false;
        }

        private bool? Confirm(string message, string caption, MessageBoxButton buttons, MessageBoxResult okResult)
        {
            MessageBoxResult result = MessageBox.Show(message, caption, buttons, MessageBoxImage.Question);

            // Cancel maps to null only with the YesNoCancel button set; every other result falls
            // through to the comparison against okResult.
            if (buttons == MessageBoxButton.YesNoCancel && result == MessageBoxResult.Cancel) return null;

            return result == okResult;
        }

    }
}
