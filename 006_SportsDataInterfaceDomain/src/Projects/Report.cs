/*
 * A named report in a project, with the service it reads from, an auto-refresh flag and a property
 * bag. Each setter raises a change notice only when the value really changes, and attributes equal
 * to their DefaultValue are left out of the XML. Pages find a report by matching a LinkedReport's
 * ReportId to this Id.
 */
using SportsDataInterface.Domain.Configuration;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
   public class Report : ProjectEntity<Report>, INamedProjectEntity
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

      /// <summary>
      /// An empty id is the default and is then left out of the XML; the same holds for
      /// ServiceName.
      /// </summary>
      private string _serviceId = string.Empty;
      [XmlAttribute("service-id")]
      [DefaultValue("")]
      public string ServiceId
      {
         get { return _serviceId; }
         set
         {
            if (_serviceId != value)
            {
               _serviceId = value;
               NotifyPropertyChanged("ServiceId");
            }
         }
      }

      private string _serviceName = string.Empty;
      [XmlAttribute("service-name")]
      [DefaultValue("")]
      public string ServiceName
      {
         get { return _serviceName; }
         set
         {
            if (_serviceName != value)
            {
               _serviceName = value;
               NotifyPropertyChanged("ServiceName");
            }
         }
      }

      /// <summary>
      /// The attribute is written only when true, since false equals its DefaultValue.
      /// </summary>
      private bool _autoRefreshOnPageRead = false;
      [XmlAttribute("auto-refresh-on-page-read")]
      [DefaultValue(false)]
      public bool AutoRefreshOnPageRead
      {
         get { return _autoRefreshOnPageRead; }
         set
         {
            if (_autoRefreshOnPageRead != value)
            {
               _autoRefreshOnPageRead = value;
               NotifyPropertyChanged("AutoRefreshOnPageRead");
            }
         }
      }

      public PropertyBag Properties { get; set; } = new PropertyBag();

      public Report() { }

      /// <summary>
      /// The base gives the copy a new Id, so pages that link the original do not link the copy.
      /// The bag's values are copied into the copy's own PropertyBag.
      /// </summary>
      public Report(Report report)
         : base(report)
      {
         Name = report.Name;
         AutoRefreshOnPageRead = report.AutoRefreshOnPageRead;
         ServiceId = report.ServiceId;
         ServiceName = report.ServiceName;
         Properties.CopyFrom(report.Properties);
      }
   }
}
