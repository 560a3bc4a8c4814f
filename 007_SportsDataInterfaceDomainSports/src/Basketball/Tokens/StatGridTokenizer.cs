/*
 * Adapts the shared stat grid tokenizer to basketball. It supplies the basketball formatting
 * manager and the format group names for stat categories and splits. Its factory overrides give
 * the grid basketball player and team filter tokenizers.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class StatGridTokenizer : BaseStatGridTokenizer
    {
        #region Constructors

        public StatGridTokenizer(UserElement userElement) : base(userElement)
        {
        }

        #endregion Constructors

        #region Properties

        public override SportFormattingManager FormattingManager => BasketballFormattingManager.Instance;

        public override string StatCategoryFormatGroup => "StatCategories";

        public override string StatSplitFormatGroup => "StatSplits";

        #endregion Properties

        #region Methods

        /// <summary>
        /// Each call builds a new filter tokenizer on this grid's UserElement, so the filter sees
        /// the same element as the grid.
        /// </summary>
        protected override BasePlayerFilterTokenizer GetPlayerFilterTokenizer() => new PlayerFilterTokenizer(UserElement);
        protected override BaseTeamFilterTokenizer GetTeamFilterTokenizer() => new TeamFilterTokenizer(UserElement);

        #endregion Methods
    }
}
