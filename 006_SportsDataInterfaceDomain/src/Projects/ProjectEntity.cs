/*
 * Base for project items: a string Id, a Color that is left out of the XML while it is
 * "Transparent", and a link to the owning collection. The copy constructor creates a new GUID Id
 * and copies only the color.
 */
using SportsDataInterface.Domain.Projects.Collections;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
   public class ProjectEntity<T> : BaseDataModel, IProjectEntity where T : ProjectEntity<T>
   {
      [XmlAttribute("id")]
      public string Id { get; set; } = string.Empty;

      private string _color = "Transparent";
      [XmlAttribute("color")]
      [DefaultValue("Transparent")]
      public string Color
      {
         get { return _color; }
         set
         {
            if (_color != value)
            {
               _color = value;
               NotifyPropertyChanged("Color");
            }
         }
      }

      /// <summary>
      /// Not saved, and only code in this assembly can set it, so it stays null until that code
      /// assigns it.
      /// </summary>
      [XmlIgnore]
      public ProjectEntityCollection<T> Container { get; internal set; } = null;
      IList IProjectEntity.Container { get { return Container; } }

      /// <summary>
      /// Id stays empty here, so an item read from XML takes its id from the file.
      /// </summary>
      public ProjectEntity() { }

      public ProjectEntity(T projectEntity)
      {
         Id = Guid.NewGuid().ToString();
         Color = projectEntity.Color;
      }
   }
}
