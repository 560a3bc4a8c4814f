/*
 * Builds a filter property set for baseball hitting stats. The constructor loads every hitting
 * category and split from BaseballStatsHelper into the available lists. After the base
 * initialization, Init marks each of them as enabled.
 */
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
    [XmlType("Domain.Sports.Baseball.UserElements.BaseballHittingFilterProperties")]
    public class BaseballHittingFilterProperties : Common.UserElements.StatFilterProperties
    {
        #region Constructors

        public BaseballHittingFilterProperties()
        {
            foreach (Common.Configuration.StatCategoryItem category in Baseball.Configuration.BaseballStatsHelper.GetHittingCategories())
            {
                AddCategory(category);
            }

            foreach (Common.Configuration.StatSplitItem split in Baseball.Configuration.BaseballStatsHelper.GetHittingSplits())
            {
                AddSplit(split.Id, split.Caption, split.IdName);
            }
        }

        #endregion

        #region Method

        public override void Init()
        {
            base.Init();
            // Categories and splits are enabled by Id, so everything loaded in the constructor
            // starts out selected.
            foreach (Common.UserElements.StatFilterCategory category in AvailableCategories)
                EnabledCategories.Add(category.Id);
            foreach (Common.UserElements.StatFilterSplit split in AvailableSplits)
                EnabledSplits.Add(split.Id);
        }

        #endregion

    }
}
