/*
 * XML-serialisable player filter properties that add a selection, a player type and a
 * sort-by-lineup-order flag to the common player filter. Each setter raises a change notification
 * only when the value actually changes, and Sync copies all three values from another instance of
 * this type after the base sync.
 */
using SportsDataInterface.Domain.Sports.Common;
using SportsDataInterface.Domain.Sports.Common.Entities;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.UserElements;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
	[XmlType("Domain.Sports.Baseball.UserElements.BaseballPlayerFilterProperties")]
	public class BaseballPlayerFilterProperties : PlayerFilterProperties
	{
		#region Private Data

		private BaseballPlayerSelection _selection = BaseballPlayerSelection.All;
		private BaseballPlayerType _type = BaseballPlayerType.All;
		private bool _sortByLineupOrder = false;

		#endregion

		#region Public Properties

		/// <summary>
		/// Because the DefaultValue matches the field initialiser, XmlSerializer omits the
		/// attribute when the value is All; the same applies to the two properties below.
		/// </summary>
		[XmlAttribute("selection"), DefaultValue(BaseballPlayerSelection.All)]
		public BaseballPlayerSelection Selection
		{
			get { return _selection; }
			set
			{
				if (_selection != value)
				{
					_selection = value;
					NotifyPropertyChanged();
				}
			}
		}

		[XmlAttribute("type"), DefaultValue(BaseballPlayerType.All)]
		public BaseballPlayerType Type
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
					NotifyPropertyChanged();
				}
			}
		}

		[XmlAttribute("sort-by-lineup-order"), DefaultValue(false)]
		public bool SortByLineupOrder
		{
			get { return _sortByLineupOrder; }
			set
			{
				if (_sortByLineupOrder != value)
				{
					_sortByLineupOrder = value;
					NotifyPropertyChanged();
				}
			}
		}

		#endregion

		#region Public Methods

		public override void Sync(UserElementProperties properties)
		{
			base.Sync(properties);

			// Properties of any other type receive only the base sync.
			if (properties is BaseballPlayerFilterProperties playerFilterProperties)
			{
				Selection = playerFilterProperties.Selection;
				Type = playerFilterProperties.Type;
				SortByLineupOrder = playerFilterProperties.SortByLineupOrder;
			}
		}

		#endregion
	}
}
