/*
 * Plugs basketball into the shared stat filter tokenizer by supplying the basketball formatting
 * manager and the names of the format groups for stat categories and stat splits. Every token
 * comes from the base class; this class only fixes those three values for the sport.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class StatFilterTokenizer : BaseStatFilterTokenizer
    {
        #region Constructors

        public StatFilterTokenizer(UserElement userElement) : base(userElement)
        {
        }

        #endregion Constructors

        #region Properties

        public override SportFormattingManager FormattingManager => BasketballFormattingManager.Instance;

        public override string StatCategoryFormatGroup => "StatCategories";

        public override string StatSplitFormatGroup => "StatSplits";

        #endregion Properties
    }
}
