/*
 * Describes a named user element tied to a page service by id and name, with a type, a group,
 * properties and runtime state. Properties and State are fetched lazily from PageServiceManager on
 * first read and cached in their fields. The copy constructor copies the scalar values and a
 * duplicate of the properties, but not the state. The copy therefore fetches its own state when
 * first asked.
 */
using System;
using System.Xml.Serialization;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.UserElements;

namespace SportsDataInterface.Domain.Projects
{
	public class UserElement : ProjectEntity<UserElement>, INamedProjectEntity
	{
		private string _name = string.Empty;
		private string _serviceId = string.Empty;
		private string _serviceName = string.Empty;
		private string _type = string.Empty;
		/// <summary>
		/// Group starts at 1 to match its DefaultValue, so group 1 is left out of the XML.
		/// </summary>
		private int _group = 1;
		private UserElementProperties _properties = null;
		private UserElementState _state = null;

		public UserElement()
		{
		}

		public UserElement(UserElement userElement)
		{
			Name = userElement.Name;
			ServiceId = userElement.ServiceId;
			ServiceName = userElement.ServiceName;
			Type = userElement.Type;
			Group = userElement.Group;

			// Reading the source's Properties triggers its lazy load, so this branch is skipped
			// only when the manager returns null.
			if (userElement.Properties != null)
				Properties = userElement.Properties.Duplicate();
		}

		#region Properties
		
		[XmlAttribute("name")]
		public string Name
		{
			get => _name;
			set
			{
				if (_name != value)
				{
					_name = value;
					NotifyPropertyChanged("Name");
				}
			}
		}

		[XmlAttribute("service-id")]
		public string ServiceId
		{
			get => _serviceId;
			set
			{
				if (_serviceId != value)
				{
					_serviceId = value;
					NotifyPropertyChanged("ServiceId");
				}
			}
		}

		[XmlAttribute("service-name")]
		public string ServiceName
		{
			get => _serviceName;
			set
			{
				if (_serviceName != value)
				{
					_serviceName = value;
					NotifyPropertyChanged("ServiceName");
				}
			}
		}

		[XmlAttribute("type")]
		public string Type
		{
			get => _type;
			set
			{
				if (_type != value)
				{
					_type = value;
					NotifyPropertyChanged("Type");
				}
			}
		}

		[XmlAttribute("group"), System.ComponentModel.DefaultValue(1)]
		public int Group
		{
			get => _group;
			set
			{
				if (_group != value)
				{
					_group = value;
					NotifyPropertyChanged("Group");
				}
			}
		}

		public UserElementProperties Properties
		{
			// The cached value is reused until the setter replaces it. A fetch here raises no
			// change notification.
			get => _properties ?? (_properties = PageServiceManager.Instance.GetUserElementProperties(this));
			set
			{
				// The comparison is by reference, so assigning an equal but distinct object still
				// notifies.
				if (!ReferenceEquals(_properties, value))
				{
					_properties = value;
					NotifyPropertyChanged("Properties");
				}
			}
		}

		[XmlIgnore]
		public UserElementState State => _state ?? (_state = PageServiceManager.Instance.GetUserElementState(this));
		
		#endregion
	}
}
