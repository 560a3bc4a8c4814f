/*
 * A page's link to a report by its id, with its own property bag; ProjectConsistencyHelper drops
 * links whose ReportId matches no report.
 */
using SportsDataInterface.Domain.Configuration;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
   public class LinkedReport : ProjectEntity<LinkedReport>
   {
      private string _reportId = string.Empty;
      [XmlAttribute("report-id")]
      public string ReportId
      {
         get { return _reportId; }
         set
         {
            if (_reportId != value)
            {
               _reportId = value;
               NotifyPropertyChanged("ReportId");
            }
         }
      }

      public PropertyBag Properties { get; set; } = new PropertyBag();

      public LinkedReport() { }

      /// <summary>
      /// The base gives the copy a fresh Id; ReportId is kept, so it still points at the same
      /// report.
      /// </summary>
      public LinkedReport(LinkedReport linkedReport)
         : base(linkedReport)
      {
         ReportId = linkedReport.ReportId;
         Properties.CopyFrom(linkedReport.Properties);
      }
   }
}
