/*
 * Basketball stat filter properties that register every category and split from
 * BasketballStatsHelper and enable all of them in Init.
 */
using System.Xml.Serialization;

using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;

namespace SportsDataInterface.Domain.Sports.Basketball.UserElements
{
	[XmlType("Domain.Sports.Basketball.UserElements.BasketballStatFilterProperties")]
	public class BasketballStatFilterProperties: StatFilterProperties
	{
		#region Constructor

		/// <summary>
		/// The constructor only registers what is available; nothing is enabled until Init runs.
		/// </summary>
		public BasketballStatFilterProperties() : base()
		{
			// Add stat categories and splits
			foreach (var category in BasketballStatsHelper.GetCategories())
			{
				AddCategory(category);
			}

			foreach (var split in BasketballStatsHelper.GetSplits())
			{
				AddSplit(split.Id, split.Caption, split.IdName);
			}
		}

		#endregion


		#region Overridden Methods

		// Set the default values
		public override void Init()
		{
			// Base defaults are applied first, then every registered category and split Id is
			// added to the enabled sets.
			base.Init();

			// Enable all categories and splits

			foreach (var category in AvailableCategories)
			{
				EnabledCategories.Add(category.Id);
			}

			foreach (var split in AvailableSplits)
			{
				EnabledSplits.Add(split.Id);
			}
		}

		#endregion
	}
}
