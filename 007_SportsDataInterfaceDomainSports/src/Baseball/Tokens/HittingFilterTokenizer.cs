/*
 * Adapts the shared stat-filter tokenizer to baseball hitting. It adds no tokens of its own and
 * only supplies the baseball formatting manager plus the names of the format groups for hitting
 * categories and splits.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.Tokens;


namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class HittingFilterTokenizer : BaseStatFilterTokenizer
    {

        public HittingFilterTokenizer(UserElement userElement) : base(userElement)
        {
        }

        public override SportFormattingManager FormattingManager => BaseballFormattingManager.Instance;

        public override string StatCategoryFormatGroup => "HittingCategories";

        public override string StatSplitFormatGroup => "HittingSplits";
    }
}
