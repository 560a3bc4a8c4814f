/*
 * Turns the baseball lineups filter state of a user element into nested tokens. The root tokenizer
 * exposes a teams branch and a lineups branch, each reading data from the same
 * BaseballLineupsFilterState. Indexed keys such as selected2 or player3 are matched by regex,
 * checked against the list size and mapped to 1-based positions, then wrapped in team, lineup or
 * player tokenizers bound to the data service's current GameData. Missing state, data or game data
 * yields "0" counts, no array elements and null tokenizers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.UserElements;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Services;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class LineupsFilterTokenizer : BaseTokenizer
    {
        public LineupsFilterTokenizer(UserElement userElement)
        {
            UserElement = userElement;
        }

        public UserElement UserElement { get; }

        /// <summary>
        /// A new child tokenizer is built on every access, and its constructor reads the element's
        /// state at that moment.
        /// </summary>
        [TokenObject("teams")]
        public LineupsFilterTeamsTokenizer Teams => new LineupsFilterTeamsTokenizer(UserElement);

        [TokenObject("lineups")]
        public LineupsFilterLineupsTokenizer Lineups => new LineupsFilterLineupsTokenizer(UserElement);
    }

    public class LineupsFilterTeamsTokenizer : BaseTokenizer
    {
        public LineupsFilterTeamsTokenizer(UserElement userElement)
        {
            UserElement = userElement;

            // The cast yields null for any state that is not a BaseballLineupsFilterState, which
            // leaves Data null and gives every member its empty result.
            State = userElement?.State as BaseballLineupsFilterState;
            Data = State?.GetData();
        }

        public UserElement UserElement { get; }
        public BaseballLineupsFilterState.Data Data { get; }
        public BaseballLineupsFilterState State { get; }

        [TokenValue("count")]
        public string Count => Data?.SelectedTeams.Count.ToString() ?? "0";

        /// <summary>
        /// A key like selected3 captures index 3 and returns the tokenizer for SelectedTeams[2];
        /// selected0 or an index past the count returns null.
        /// </summary>
        [TokenArray("selected", @"^selected(?'index'\d+)$")]
        public BaseTeamTokenizer SelectedTeamArray(Match match)
        {
            if (Data == null) return null;

            var index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > Data.SelectedTeams.Count) return null;
            return GetTeamTokenizer(Data.SelectedTeams[index - 1]);
        }

        [TokenArrayElements("selected")]
        public IEnumerable<string> GetSelectedTeamArrayElements()
        {
            if (Data == null) yield break;

            // Emits keys from selected1 to selectedN, the same 1-based names SelectedTeamArray
            // accepts.
            for (var i = 1; i <= Data.SelectedTeams.Count; i++)
            {
                yield return $"selected{i:0}";
            }
        }

        private BaseTeamTokenizer GetTeamTokenizer(ITeam team)
        {
            // Null when the page's data service is not a BaseballDataService or has no current
            // game; a team that is not a Team is passed on as null.
            return (State?.PageService?.DataService as BaseballDataService)?.CurrentGameData is GameData gameData
                ? new TeamInGameTokenizer(gameData, team as Team)
                : null;
        }
    }

    public class LineupsFilterLineupTokenizer : BaseTokenizer
    {
        /// <summary>
        /// GameData comes from the caller, so players are tokenized against the game the lineups
        /// tokenizer resolved.
        /// </summary>
        public LineupsFilterLineupTokenizer(GameData gameData, BaseballLineupsFilterState.Lineup lineup)
        {
            GameData = gameData;
            Lineup = lineup;
        }

        public GameData GameData { get; }
        public BaseballLineupsFilterState.Lineup Lineup { get; }

        [TokenValue("count")]
        public string Count => Lineup?.Players.Count.ToString() ?? "0";

        [TokenArray("player", @"^player(?'index'\d+)$")]
        public BasePlayerTokenizer SelectedTeamArray(Match match)
        {
            if (Lineup == null) return null;

            var index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > Lineup.Players.Count) return null;

            // Every player in the lineup is paired with the lineup's own team, e.g. player1 maps
            // to Players[0] with Lineup.Team.
            return GetPlayerTokenizer(Lineup.Team, Lineup.Players[index - 1]);
        }

        [TokenArrayElements("player")]
        public IEnumerable<string> GetSelectedTeamArrayElements()
        {
            if (Lineup == null) yield break;

            for (var i = 1; i <= Lineup.Players.Count; i++)
            {
                yield return $"player{i:0}";
            }
        }

        private BasePlayerTokenizer GetPlayerTokenizer(ITeam team, IPlayer player)
        {
            return new PlayerTokenizer(GameData, player as Player, team as Team);
        }
    }

    public class LineupsFilterLineupsTokenizer : BaseTokenizer
    {
        public LineupsFilterLineupsTokenizer(UserElement userElement)
        {
            UserElement = userElement;

            State = userElement?.State as BaseballLineupsFilterState;
            Data = State?.GetData();
        }

        public UserElement UserElement { get; }
        public BaseballLineupsFilterState.Data Data { get; }
        public BaseballLineupsFilterState State { get; }

        [TokenValue("count")]
        public string Count => Data?.Lineups.Count.ToString() ?? "0";

        [TokenArray("selected", @"^selected(?'index'\d+)$")]
        public LineupsFilterLineupTokenizer SelectedTeamArray(Match match)
        {
            if (Data == null) return null;

            // selected2 maps to Lineups[1]; out-of-range indexes return null before the list is
            // touched.
            var index = int.Parse(match.Groups["index"].Value);
            if (index < 1 || index > Data.Lineups.Count) return null;

            return GetLineupTokenizer(Data.Lineups[index - 1]);
        }

        [TokenArrayElements("selected")]
        public IEnumerable<string> GetSelectedTeamArrayElements()
        {
            if (Data == null) yield break;

            for (var i = 1; i <= Data.Lineups.Count; i++)
            {
                yield return $"selected{i:0}";
            }
        }

        private LineupsFilterLineupTokenizer GetLineupTokenizer(BaseballLineupsFilterState.Lineup lineup)
        {
            // Each lineup tokenizer gets the current GameData at the time the key is resolved, or
            // null if the data service has none.
            return (State?.PageService?.DataService as BaseballDataService)?.CurrentGameData is GameData gameData
                ? new LineupsFilterLineupTokenizer(gameData, lineup)
                : null;
        }
    }
}
