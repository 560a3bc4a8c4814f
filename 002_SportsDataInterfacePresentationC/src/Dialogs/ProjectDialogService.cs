/*
 * Bridges the domain's IProjectDialogService to WPF windows. Each picker or editor builds a view
 * model and runs it through the shared ShowDialog helper, then reads its result only after
 * acceptance. Scripts, element properties and colors are written back here after an accepted
 * dialog. The consistency warning opens no window of its own and passes a composed text to the
 * application dialog service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.ViewModels.ColorSelector;
using SportsDataInterface.Presentation.Common.ViewModels.CustomFields;
using SportsDataInterface.Presentation.Common.ViewModels.LinkedReports;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using SportsDataInterface.Presentation.Common.ViewModels.ScriptEditor;
using SportsDataInterface.Presentation.Common.ViewModels.TagBrowser;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;
using SportsDataInterface.Presentation.Common.Views.ColorSelector;
using SportsDataInterface.Presentation.Common.Views.CustomFields;
using SportsDataInterface.Presentation.Common.Views.LinkedReports;
using SportsDataInterface.Presentation.Common.Views.PageSetup;
using SportsDataInterface.Presentation.Common.Views.ScriptEditor;
using SportsDataInterface.Presentation.Common.Views.TagBrowser;
using SportsDataInterface.Presentation.Common.Views.UserElements;

namespace SportsDataInterface.Presentation.Common.Dialogs
{
    /// <summary>
    /// Opens the project dialogs. Each dialog is modal, owned by the main window, and closed by its
    /// view model; a selection returns null unless the dialog was accepted.
    /// </summary>
    public class ProjectDialogService : IProjectDialogService
    {
        /// <summary>
        /// ShowDialog blocks until the window closes, so the Closed handler must be attached first;
        /// it lets the view model end the dialog. The DataContext is set before showing so bindings
        /// have their source on load. A DialogResult still null counts as cancelled.
        /// </summary>
        private static bool ShowDialog(Window view, BaseDialogViewModel viewModel)
        {
            viewModel.Closed += (s, e) => view.Close();
            view.DataContext = viewModel;
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
            viewModel.Release();
            return viewModel.DialogResult ?? false;
        }

        /// <summary>
        /// Lists the linked items in the warning. Without dependencies it returns null, so the
        /// caller asks its plain confirmation instead.
        /// </summary>
        public bool? ConfirmProjectConsistencyWarning(string message, string caption, IEnumerable<ProjectDependency> dependencies)
        {
            // A null sequence counts as empty, and the list is built once for both the count and
            // the join.
            var list = dependencies?.ToList() ?? new List<ProjectDependency>();
            if (list.Count == 0)
                return null;

            // Example: the message "Delete page?" with dependencies described as "Report A" and
            // "Report B" gives "Delete page?\n\nReport A\nReport B".
            string text = message + "\n\n" + string.Join("\n", list.Select(x => x.Description));
            // The application dialog service is resolved at call time, and its OK/Cancel answer is
            // returned as is.
            return DependencyManager.Instance.ResolveInstance<IApplicationDialogService>().ConfirmOkCancel(text, caption);
        }

        public Report SelectReport(IEnumerable<string> reportIdsToIgnore)
        {
            var viewModel = new SelectReportViewModel(reportIdsToIgnore);
            // The ids to ignore are passed to the view model, and the chosen report is read only
            // after acceptance.
            return ShowDialog(new SelectReportView(), viewModel) ? viewModel.Report : null;
        }

        public void EditLinkedReportFilters(LinkedReport linkedReport)
        {
            // Nothing happens when no execution context can be built from the linked report, or
            // when GetReportService returns null; the editing itself is left to that service.
            var context = ReportExecutionContext.FromLinkedReport(linkedReport, null);
            if (context != null)
            {
                ReportServiceManager.Instance.GetReportService(context.Report)?.EditLinkedReport(context);
            }
        }

        public string BrowseTags(Field field)
        {
            var viewModel = new TagBrowserViewModel(field);
            return ShowDialog(new TagBrowserView(), viewModel) ? viewModel.SelectedTagPath : null;
        }

        /// <summary>
        /// The edited text is written back to the field only when the editor is saved.
        /// </summary>
        public void EditScript(Field field)
        {
            var viewModel = new ScriptEditorViewModel(field);
            if (ShowDialog(new ScriptEditorView(), viewModel))
            {
                // Only the Text of the editor's Script document is copied, and it replaces the
                // field's whole script.
                field.Script = viewModel.Script.Text;
            }
        }

        public void EditCustomFieldArguments(Field field)
        {
            // The dialog result is ignored, so no write-back happens here, whether the dialog is
            // accepted or cancelled.
            ShowDialog(new EditCustomFieldArgumentsView(), new EditCustomFieldArgumentsViewModel(field));
        }

        /// <summary>
        /// The element type's editor control edits a copy; it is saved to the element only when the
        /// dialog is accepted.
        /// </summary>
        public void EditUserElementProperties(UserElement userElement)
        {
            UserElementTypeDef typeDef = PageServiceManager.Instance.GetUserElementTypeDef(userElement);
            // Skips both an element whose type definition is not found and a type that has no
            // editor.
            if (typeDef?.EditorType == null)
                return;

            // The editor type must be a FrameworkElement with a constructor that takes the
            // element; its DataContext supplies the editor view model on which Save is called.
            var editorControl = (FrameworkElement)Activator.CreateInstance(typeDef.EditorType, userElement);
            var viewModel = new UserElementEditorViewModel { EditorViewModel = editorControl.DataContext as BaseUserElementEditorViewModel };
            var view = new UserElementEditorView { EditorControl = editorControl };
            if (ShowDialog(view, viewModel))
            {
                viewModel.EditorViewModel.Save();
            }
        }

        public void EditFieldProperties(Field field)
        {
            // As with the custom field arguments, the outcome is ignored here.
            ShowDialog(new FieldPropertiesView(), new FieldPropertiesViewModel(field));
        }

        public ScriptFolder SelectScriptFolder()
        {
            var viewModel = new SelectScriptFolderViewModel();
            return ShowDialog(new SelectScriptFolderView(), viewModel) ? viewModel.ScriptFolder : null;
        }

        public Script SelectCustomField()
        {
            var viewModel = new SelectCustomFieldViewModel();
            return ShowDialog(new SelectCustomFieldView(), viewModel) ? viewModel.Script : null;
        }

        public Page SelectLinkedBasePage()
        {
            var viewModel = new SelectLinkedBasePageViewModel();
            return ShowDialog(new SelectLinkedBasePageView(), viewModel) ? viewModel.Page : null;
        }

        public PageContextInfo SelectPageContext(Page page)
        {
            var viewModel = new SelectPageContextViewModel(page);
            return ShowDialog(new SelectPageContextView(), viewModel) ? viewModel.SelectedContext : null;
        }

        /// <summary>
        /// Builds an element of the chosen type; its name is the type name in the stored lower
        /// case form.
        /// </summary>
        public UserElement SelectUserElement()
        {
            var viewModel = new SelectUserElementViewModel();
            if (!ShowDialog(new SelectUserElementView(), viewModel))
                return null;

            var type = viewModel.SelectedUserElement;
            // Example: a type named "ScoreBug" yields Name "scorebug" and Type "ScoreBug", along
            // with the providing service's id and name.
            return new UserElement
            {
                Name = type.UserElement.Name.ToLower(),
                ServiceId = type.Service.Id,
                ServiceName = type.Service.Name,
                Type = type.UserElement.Name
            };
        }

        public void SelectColor(IProjectEntity entity)
        {
            // The entity's stored color string, such as "#FF336699" or a named color, is parsed to
            // seed the selector with the current color.
            var viewModel = new ColorSelectorViewModel((Color)ColorConverter.ConvertFromString(entity.Color));
            if (ShowDialog(new ColorSelectorView(), viewModel) && viewModel.SelectedItem != null)
            {
                // Color.ToString writes the #AARRGGBB form, so the entity ends up with a hex
                // string; an accepted dialog without a selection leaves the color unchanged.
                entity.Color = viewModel.SelectedItem.Color.ToString();
            }
        }
    }
}
