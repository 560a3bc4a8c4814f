/*
 * A named folder of pages; its copy constructor gives the folder a new Id and copies each page
 * through Page's copy constructor, so each page gets a new Id too.
 */
using SportsDataInterface.Domain.Projects.Collections;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
   public class PageFolder : ProjectEntity<PageFolder>, INamedProjectEntity
   {
      private string _name = string.Empty;
      [XmlAttribute("name")]
      public string Name
      {
         get { return _name; }
         set
         {
            if (_name != value)
            {
               _name = value;
               NotifyPropertyChanged("Name");
            }
         }
      }

      public PageCollection Pages { get; } = new PageCollection();

      public PageFolder() { }

      public PageFolder(PageFolder pageFolder)
         : base(pageFolder)
      {
         Name = pageFolder.Name;

         foreach (var p in pageFolder.Pages)
            Pages.Add(new Page(p));
      }
   }
}
