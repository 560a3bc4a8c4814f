/*
 * Names the service and context a page draws on: a service id, a service name and a context name,
 * each raising a change notice only on a real change. Each field initializer carries the same
 * value as its DefaultValue attribute, so a page on the default service writes none of these
 * attributes and reads back as the default.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
    public class PageContext : BindableBase
    {
        /// <summary>
        /// Must match the DefaultValue text exactly; otherwise a value equal to DefaultValue is
        /// omitted on save and comes back as the initializer value.
        /// </summary>
        private string _serviceId = "24bb3c47-cea2-4090-a299-b19e5e10563b";
        [XmlAttribute("service-id")]
        [DefaultValue("24bb3c47-cea2-4090-a299-b19e5e10563b")]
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

        private string _serviceName = "Default";
        [XmlAttribute("service-name")]
        [DefaultValue("Default")]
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

        private string _name = "None";
        [XmlAttribute("name")]
        [DefaultValue("None")]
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

        public PageContext()
        {
        }

        /// <summary>
        /// Copies the three values into a new, separate instance.
        /// </summary>
        public PageContext(PageContext context)
        {
            ServiceId = context.ServiceId;
            ServiceName = context.ServiceName;
            Name = context.Name;
        }
    }
}
