/*
 * Modal prompts and file pickers for the application. The three-way confirm returns a nullable
 * bool. The file dialogs return a success flag and pass the chosen path back through their ref
 * fileName argument.
 */
namespace SportsDataInterface.Domain.Dialogs
{
    public interface IApplicationDialogService
    {
        bool ConfirmOkCancel(string message, string caption);

        bool ConfirmYesNo(string message, string caption);

        bool? ConfirmYesNoCancel(string message, string caption);

        void Alert(string message, string caption, bool isError = false);

        bool OpenFile(ref string fileName, string initialDirectory, string title, string extension, string filter);

        bool SaveFile(ref string fileName, string initialDirectory, string title, string extension, string filter);
    }
}
