/*
 * Pitching stat filter properties: the constructor registers every pitching category and split
 * from BaseballStatsHelper as available, and Init enables every available one after the base
 * initialisation.
 */
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
	[XmlType("Domain.Sports.Baseball.UserElements.BaseballPitchingFilterProperties")]
	public class BaseballPitchingFilterProperties : Common.UserElements.StatFilterProperties
	{
		#region Constructor(s)

		public BaseballPitchingFilterProperties()
		{
			// The available lists are filled at construction, so Init can copy their Ids into the
			// enabled sets.
			foreach (var category in BaseballStatsHelper.GetPitchingCategories())
			{
				AddCategory(category);
			}

			foreach (var split in BaseballStatsHelper.GetPitchingSplits())
			{
				AddSplit(split.Id, split.Caption, split.IdName);
			}
		}

		#endregion

		#region Public Methods

		public override void Init()
		{
			base.Init();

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
