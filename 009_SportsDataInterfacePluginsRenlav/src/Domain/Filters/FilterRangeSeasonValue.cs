/*
 * Season-year endpoint whose label can show a season spanning two years, while the submitted value
 * stays the starting year.
 */
namespace SportsDataInterface.Plugins.RenlavanReports.Domain.Filters
{
    public class FilterRangeSeasonValue : FilterRangeIntegerValue
    {
        public FilterRangeSeasonValue(Filter filter, int minimum, int maximum, bool spansMultipleYears) : base(filter, minimum, maximum)
        {
            SpansMultipleYears = spansMultipleYears;
        }

        public bool SpansMultipleYears { get; }

        public override string GetLabel()
        {
            if (SpansMultipleYears)
            {
                // A Value of 2023 is labelled 2023-2024, but GetValue still returns 2023.
                return $"{Value}-{Value + 1}";
            }

            return base.GetLabel();
        }
    }
}
