/*
 * Resolves tokens for a lineups filter from the BasketballLineupsFilterState attached to a user
 * element: the chosen teams, the stored lineups and each lineup's players. Each tokenizer takes
 * the state's data once in its constructor, exposes a count and 1-based array entries named
 * selected1, selected2 or player1, player2, and lists those names up to the count. Team and lineup
 * entries need the current game data from the state's page service, whose data service must be a
 * BasketballDataService. Without that game data, or without filter state, entries resolve to null
 * and counts read 0.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Tokens {
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Common.Tokens;
    using Entities;
    using SportsDataInterface.Domain.Projects;
    using Services;
    using TVGraphics.Tokens;
    using UserElements;
    using SportsDataInterface.Domain.Tokens;

    public class LineupsFilterTokenizer : BaseTokenizer {
        public UserElement UserElement { get; }

        public LineupsFilterTokenizer(UserElement userElement) {
            UserElement = userElement;
        }

        [TokenObject("teams")]
        public LineupsFilterTeamsTokenizer Teams => new LineupsFilterTeamsTokenizer(UserElement);

        [TokenObject("lineups")]
        public LineupsFilterLineupsTokenizer Lineups => new LineupsFilterLineupsTokenizer(UserElement);
    }

    public class LineupsFilterTeamsTokenizer : BaseTokenizer {
        public UserElement UserElement { get; }
        public BasketballLineupsFilterState.Data Data { get; }
        public BasketballLineupsFilterState State { get; }

        public LineupsFilterTeamsTokenizer(UserElement userElement) {
            UserElement = userElement;
            // The as cast leaves State and Data null when the element is missing or carries
            // another kind of state, and every member below checks for that.
            State = userElement?.State as BasketballLineupsFilterState;
            Data = State?.GetData();
        }

        [TokenValue("count")]
        public string Count => Data?.SelectedTeams.Count.ToString() ?? "0";

        [TokenArray("selected", "^selected(?'index'\\d+)$")]
        public BaseTeamTokenizer SelectedTeamArray(Match match) {
            if (Data == null) {
                return null;
            }

            // The pattern admits only digits, and the index is 1-based: selected2 maps to
            // SelectedTeams[1], while selected0 or any index past the count gives null.
            var index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > Data.SelectedTeams.Count) {
                return null;
            }

            return GetTeamTokenizer(Data.SelectedTeams[index - 1]);
        }

        [TokenArrayElements("selected")]
        public IEnumerable<string> GetSelectedTeamArrayElements() {
            if (Data == null) {
                yield break;
            }

            // Names follow the same 1-based numbering as the array lookup, so three teams yield
            // selected1, selected2 and selected3.
            for (var i = 1; i <= Data.SelectedTeams.Count; i++) {
                yield return $"selected{i:0}";
            }
        }

        private BaseTeamTokenizer GetTeamTokenizer(Common.Entities.Interfaces.ITeam team) {
            // Game data is read at lookup time, not when the tokenizer is built, so it reflects
            // whichever game the data service currently holds.
            var dataService = State?.PageService?.DataService as BasketballDataService;
            var gameData = dataService?.CurrentGameData;
            if (gameData == null) {
                return null;
            }

            return new TeamInGameTokenizer(gameData, team as Team);
        }
    }

    /// <summary>
    /// Wraps one stored lineup with the game it is shown for; player entries are looked up in the
    /// lineup's own player list and paired with the lineup's team.
    /// </summary>
    public class LineupsFilterLineupTokenizer : BaseTokenizer {

        public GameData GameData { get; }
        public BasketballLineupsFilterState.Lineup Lineup { get; }

        public LineupsFilterLineupTokenizer(GameData gameData, BasketballLineupsFilterState.Lineup lineup) {
            GameData = gameData;
            Lineup = lineup;
        }

        [TokenValue("count")]
        public string Count => Lineup?.Players.Count.ToString() ?? "0";

        [TokenArray("player", "^player(?'index'\\d+)$")]
        public BasePlayerTokenizer SelectedTeamArray(Match match) {
            if (Lineup == null) {
                return null;
            }

            var index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > Lineup.Players.Count) {
                return null;
            }

            // The lineup's team, not a team looked up from the game, is passed on, so each player
            // tokenizer sees the player as part of that team.
            return GetPlayerTokenizer(Lineup.Team, Lineup.Players[index - 1]);
        }

        [TokenArrayElements("player")]
        public IEnumerable<string> GetSelectedTeamArrayElements() {
            if (Lineup == null) {
                yield break;
            }

            for (var i = 1; i <= Lineup.Players.Count; i++) {
                yield return $"player{i:0}";
            }
        }

        private BasePlayerTokenizer GetPlayerTokenizer(Common.Entities.Interfaces.ITeam team, Common.Entities.Interfaces.IPlayer player) => new PlayerTokenizer(GameData, player as Player, team as Team);

    }

    /// <summary>
    /// Lists the lineups held in the filter state; each entry becomes a
    /// LineupsFilterLineupTokenizer, so a token path can go from a lineup on to its players.
    /// </summary>
    public class LineupsFilterLineupsTokenizer : BaseTokenizer {
        public UserElement UserElement { get; }
        public BasketballLineupsFilterState.Data Data { get; }
        public BasketballLineupsFilterState State { get; }

        public LineupsFilterLineupsTokenizer(UserElement userElement) {
            UserElement = userElement;
            State = userElement?.State as BasketballLineupsFilterState;
            Data = State?.GetData();
        }

        [TokenValue("count")]
        public string Count => Data?.Lineups.Count.ToString() ?? "0";

        [TokenArray("selected", "^selected(?'index'\\d+)$")]
        public LineupsFilterLineupTokenizer SelectedTeamArray(Match match) {
            if (Data == null) {
                return null;
            }

            var index = int.Parse(match.Groups["index"].Value);
            // Same 1-based rule as for teams: with two lineups, selected1 and selected2 resolve
            // and selected3 returns null.
            if (index < 1 || index > Data.Lineups.Count) {
                return null;
            }

            return GetLineupTokenizer(Data.Lineups[index - 1]);
        }

        [TokenArrayElements("selected")]
        public IEnumerable<string> GetSelectedTeamArrayElements() {
            if (Data == null) {
                yield break;
            }

            for (var i = 1; i <= Data.Lineups.Count; i++) {
                yield return $"selected{i:0}";
            }
        }

        private LineupsFilterLineupTokenizer GetLineupTokenizer(BasketballLineupsFilterState.Lineup lineup) {
            var dataService = State?.PageService?.DataService as BasketballDataService;
            var gameData = dataService?.CurrentGameData;
            if (gameData == null) {
                return null;
            }

            return new LineupsFilterLineupTokenizer(gameData, lineup);
        }
    }
}
