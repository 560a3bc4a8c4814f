/*
 * Exposes one leader-board stat as tokens: the raw stat value, its category text and tag,
 * formatted category labels, and nested player and team tokenizers. It finds the matching category
 * descriptor once, at construction, by tag. The category label tokens format that descriptor's Id
 * under the "StatCategories" section with a variant name.
 */
using System.Linq;
using SportsDataInterface.Domain.Sports.Basketball.Configuration;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    public class PlayerLeaderStatTokenizer : SportsDataInterface.Domain.Tokens.BaseTokenizer
    {
        private LeaderEntryStat _playerLeaderStat;

        public PlayerLeaderStatTokenizer(LeaderEntryStat playerLeaderStat)
        {
            _playerLeaderStat = playerLeaderStat;

            // FirstOrDefault gives null when no category from BasketballStatsHelper has this tag.
            // The category.full/short/custom tokens read CategoryItem.Id, so they need a matching
            // category.
            CategoryItem = BasketballStatsHelper.GetCategories().FirstOrDefault(x => x.Tag == playerLeaderStat.Tag);
        }

        public StatCategoryItem CategoryItem { get; }

        [TokenValue("stat")]
        public int Stat => _playerLeaderStat.Stat;

        [TokenValue("category")]
        public string Category => _playerLeaderStat.Category;
        [TokenValue("category.tag")]
        public string CategoryTag => _playerLeaderStat.Tag;
        [TokenValue("category.full")]
        public string CategoryFull => BasketballFormattingManager.Instance.FormatStatCategory(null, "StatCategories", CategoryItem.Id, "Full");
        [TokenValue("category.short")]
        public string CategoryShort => BasketballFormattingManager.Instance.FormatStatCategory(null, "StatCategories", CategoryItem.Id, "Short");
        [TokenValue("category.custom1")]
        public string CategoryCustom1 => BasketballFormattingManager.Instance.FormatStatCategory(null, "StatCategories", CategoryItem.Id, "Custom1");
        [TokenValue("category.custom2")]
        public string CategoryCustom2 => BasketballFormattingManager.Instance.FormatStatCategory(null, "StatCategories", CategoryItem.Id, "Custom2");
        [TokenValue("category.custom3")]
        public string CategoryCustom3 => BasketballFormattingManager.Instance.FormatStatCategory(null, "StatCategories", CategoryItem.Id, "Custom3");

        /// <summary>
        /// A new PlayerTokenizer is created on every read, built from the entry's game, player and
        /// team. Nothing is cached between reads.
        /// </summary>
        [TokenObject("player")]
        public PlayerTokenizer Player => new PlayerTokenizer(_playerLeaderStat.Entry.GameData, _playerLeaderStat.Entry.Player, _playerLeaderStat.Entry.Team);
        [TokenObject("team")]
        public TeamTokenizer Team => new TeamTokenizer(_playerLeaderStat.Entry.GameData, _playerLeaderStat.Entry.Team);
    }
}
