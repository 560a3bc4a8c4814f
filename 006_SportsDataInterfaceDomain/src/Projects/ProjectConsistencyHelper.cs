/*
 * Repairs references inside a project and lists what depends on a report or script.
 * EnsureConsistency walks every page: it drops linked reports whose report is gone and clears or
 * trims custom-field links on fields. It also empties a Linked page's base page id when no page
 * has that id. GetDependencies lists each page or field that points at a given report or script,
 * or at any item of a given folder, with a readable folder > page path.
 */
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Domain.Projects
{
   public static class ProjectConsistencyHelper
   {
      public static void EnsureConsistency(IProjectContainer projectContainer)
      {
         EnsurePageConsistency(projectContainer);
      }

      private static void EnsurePageConsistency(IProjectContainer projectContainer)
      {
         // Deferred LINQ queries: each Any or FirstOrDefault below walks all the folders again and
         // sees the project as it is at that moment.
         var projectPages = projectContainer.PageFolders.SelectMany(p => p.Pages);
         var projectReports = projectContainer.ReportFolders.SelectMany(p => p.Reports);
         var projectCustomFields = projectContainer.ScriptFolders.SelectMany(p => p.Scripts);

         foreach (var page in projectPages)
         {
            // ToList takes the unmatched links first, so the removal loop does not enumerate the
            // collection it is changing.
            var unmatchedLinkedReports = page.LinkedReports.Where(linkedReport => !projectReports.Any(report => report.Id == linkedReport.ReportId)).ToList();
            foreach (var linkedReport in unmatchedLinkedReports)
               page.LinkedReports.Remove(linkedReport);

            foreach (var field in page.Fields)
            {
               if (field.Type != FieldType.CustomField)
                  continue;

               var script = projectCustomFields.FirstOrDefault(x => x.Id == field.CustomFieldId);

               // When the script is gone, the id is emptied and all of the field's arguments and
               // keys are cleared.
               if (script == null)
               {
                  field.CustomFieldId = string.Empty;
                  field.CustomFieldArguments.Clear();
                  field.CustomFieldKeys.Clear();
               }
               else
               {
                  // Snapshots let items be removed from the field's own collections; an argument
                  // or key stays only if the script still has one with the same Id.
                  var arguments = field.CustomFieldArguments.ToList();
                  var keys = field.CustomFieldKeys.ToList();

                  foreach (var arg in arguments)
                     if (!script.ScriptArguments.Any(x => x.Id == arg.Id))
                        field.CustomFieldArguments.Remove(arg);

                  foreach (var key in keys)
                     if (!script.ScriptKeys.Any(x => x.Id == key.Id))
                        field.CustomFieldKeys.Remove(key);
               }
            }   

            // Only Linked pages are checked, against pages in every folder.
            if (page.Type == PageType.Linked)
            {
               var basePage = projectPages.FirstOrDefault(x => x.Id == page.LinkedBasePageId);
               if (basePage == null)
               {
                  page.LinkedBasePageId = string.Empty;
               }
            }
         }
      }

      /// <summary>
      /// Only Report, ReportFolder, Script and ScriptFolder are handled; any other entity gives an
      /// empty list, and a folder gives one entry per matching item and page.
      /// </summary>
      public static IEnumerable<ProjectDependency> GetDependencies<T>(IProjectContainer projectContainer, T projectEntity) where T : ProjectEntity<T>
      {
         var dependencies = new List<ProjectDependency>();

         if (projectEntity is Report)
         {
            GetReportDependencies(projectContainer, dependencies, projectEntity as Report);
         }
         else if (projectEntity is ReportFolder reportFolder)
         {
            foreach (var report in reportFolder.Reports)
            {
               GetReportDependencies(projectContainer, dependencies, report);
            }
         }
         else if (projectEntity is Script)
         {
            GetCustomFieldDependencies(projectContainer, dependencies, projectEntity as Script);
         }
         else if (projectEntity is ScriptFolder scriptFolder)
         {
            foreach (var script in scriptFolder.Scripts)
            {
               GetCustomFieldDependencies(projectContainer, dependencies, script);
            }
         }

         return dependencies;
      }

      private static void GetCustomFieldDependencies(IProjectContainer projectContainer, List<ProjectDependency> dependencies, Script script)
      {
         // Only scripts of type ScriptType.CustomField are checked. Fields using any other script
         // type are never listed.
         if (script.Type != ScriptType.CustomField)
            return;

         foreach (var pageFolder in projectContainer.PageFolders)
         {
            foreach (var page in pageFolder.Pages)
            {
               foreach (var field in page.Fields)
               {
                  if (field.Type == FieldType.CustomField && field.CustomFieldId == script.Id)
                  {
                     // Folder "Main", page "Score" and field tab "3" give "Main > Score > 3".
                     var description = $"{pageFolder.Name} > {page.Name} > {field.Tab}";
                     dependencies.Add(new ProjectDependency(field, script, description));
                  }
               }
            }
         }
      }

      private static void GetReportDependencies(IProjectContainer projectContainer, List<ProjectDependency> dependencies, Report report)
      {
         foreach (var pageFolder in projectContainer.PageFolders)
         {
            foreach (var page in pageFolder.Pages)
            {
               // A page that links the same report twice yields two entries.
               foreach (var linkedReport in page.LinkedReports)
               {
                  if (linkedReport.ReportId == report.Id)
                  {
                     var description = $"{pageFolder.Name} > {page.Name}";
                     dependencies.Add(new ProjectDependency(page, report, description));
                  }
               }
            }
         }
      }
   }
}
