/*
 * The root object written to and read from a project file: a property bag plus get-only folder
 * collections for pages, reports and scripts, which deserialization fills in place.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Projects.Collections;

namespace SportsDataInterface.Domain.Projects
{
   public class ProjectContainer : IProjectContainer
   {
      public PropertyBag Properties { get; set; } = new PropertyBag();

      public PageFolderCollection PageFolders { get; } = new PageFolderCollection();

      public ReportFolderCollection ReportFolders { get; } = new ReportFolderCollection();

      public ScriptFolderCollection ScriptFolders { get; } = new ScriptFolderCollection();
   }
}
