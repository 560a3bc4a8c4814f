/*
 * Specializes the base stat-filter tokenizer for pitching, supplying the shared baseball
 * formatting manager and the PitchingCategories and PitchingSplits format group names through
 * overrides; the user element is passed straight to the base constructor.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.UserElements;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class PitchingFilterTokenizer : BaseStatFilterTokenizer
    {
        public PitchingFilterTokenizer(UserElement userElement) : base(userElement)
        {
        }

        public override SportFormattingManager FormattingManager => BaseballFormattingManager.Instance;

        public override string StatCategoryFormatGroup => "PitchingCategories";

        public override string StatSplitFormatGroup => "PitchingSplits";
    }
}
