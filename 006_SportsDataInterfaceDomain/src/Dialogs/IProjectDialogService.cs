/*
 * Dialogs for editing and picking project entities: fields, scripts, reports, pages, user elements
 * and colours. Edit methods return nothing and take the entity to act on. Selection methods return
 * the chosen item, and SelectReport takes report ids to leave out. The consistency warning takes
 * the related project dependencies and returns a three-way answer.
 */
using System.Collections.Generic;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Dialogs
{
    public interface IProjectDialogService
    {
        bool? ConfirmProjectConsistencyWarning(string message, string caption, IEnumerable<ProjectDependency> dependencies);

        Report SelectReport(IEnumerable<string> reportIdsToIgnore);

        void EditLinkedReportFilters(LinkedReport linkedReport);

        string BrowseTags(Field field);

        void EditScript(Field field);

        void EditCustomFieldArguments(Field field);

        void EditUserElementProperties(UserElement userElement);

        void EditFieldProperties(Field field);

        ScriptFolder SelectScriptFolder();

        Script SelectCustomField();

        Page SelectLinkedBasePage();

        PageServices.PageContextInfo SelectPageContext(Page page);

        UserElement SelectUserElement();

        void SelectColor(IProjectEntity entity);
    }
}
