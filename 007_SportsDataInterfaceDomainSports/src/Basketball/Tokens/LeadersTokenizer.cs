/*
 * Exposes per-player leader entries for a game as three groups: overall, home and away. Each
 * property read wraps its group in a new LeadersInGroupTokenizer. Each entry pairs a player with
 * the game and that player's team, and the overall group is the home entries followed by the away
 * entries.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Tokens {
    using System.Collections.Generic;
    using System.Linq;
    using TVGraphics.Tokens;
    using Entities;
    using SportsDataInterface.Domain.Tokens;

    public class LeadersTokenizer : BaseTokenizer {
        private readonly GameData _gameData;

        public LeadersTokenizer(GameData gameData) {
            _gameData = gameData;
        }

        [TokenObject("overall")]
        public LeadersInGroupTokenizer OverallLeaders => new LeadersInGroupTokenizer(GetOverallPlayerPerformances());

        [TokenObject("home")]
        public LeadersInGroupTokenizer HomeLeaders => new LeadersInGroupTokenizer(GetHomePlayerPerformances());

        [TokenObject("away")]
        public LeadersInGroupTokenizer AwayLeaders => new LeadersInGroupTokenizer(GetAwayPlayerPerformances());

        private IEnumerable<LeaderEntry> GetOverallPlayerPerformances() {
            return GetHomePlayerPerformances().Concat(GetAwayPlayerPerformances());
        }

        private IEnumerable<LeaderEntry> GetHomePlayerPerformances() {
            // Select is deferred, so entries are built from the team's player list when the group
            // enumerates it, not when the property is read.
            return _gameData.HomeTeam.Players.Select(x => new LeaderEntry(_gameData, _gameData.HomeTeam, x));
        }

        private IEnumerable<LeaderEntry> GetAwayPlayerPerformances() {
            return _gameData.AwayTeam.Players.Select(x => new LeaderEntry(_gameData, _gameData.AwayTeam, x));
        }
    }
}
