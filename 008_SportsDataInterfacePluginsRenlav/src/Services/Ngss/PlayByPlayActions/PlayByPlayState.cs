using SportsDataInterface.Domain.Sports.Basketball.Entities;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions
{
    /// <summary>
    /// Class representing metadata about a basketball game.
    /// </summary>
    public class PlayByPlayState
    {
        private GameData _gameData;

        private string _ngssAwayTeamId;
        private string _ngssHomeTeamId;

        private Dictionary<string, Player> _ngssPlayers = new Dictionary<string, Player>();

        /// <summary>
        /// List of all the players on either roster (including players not in game)
        /// </summary>
        public List<Player> AllPlayers { get; } = new List<Player>();

        /// <summary>
        /// List of players currently on court
        /// </summary>
        public List<Player> CurrentlyOnCourt { get; } = new List<Player>();

        /// <summary>
        /// List of players currently in game (considering starters as playing)
        /// </summary>
        public List<Player> CurrentlyInGame { get; } = new List<Player>();

        /// <summary>
        /// The team that is in relation to the event (if Team event).
        /// </summary>
        public Team Team { get; private set; } = null;

        /// <summary>
        /// The player that is in relation to the event (if Player event).
        /// </summary>
        public Player Player { get; private set; } = null;

        /// <summary>
        /// Dictictionary of ID and current scores.
        /// </summary>
        public Dictionary<string, int> Scores { get; } = new Dictionary<string, int>();

        /// <summary>
        /// List of all events that have occured in the game (and stats).
        /// </summary>
        public List<PlayByPlayEvent> PlayByPlayEvents { get; } = new List<PlayByPlayEvent>();
        
        /// <summary>
        /// Starters are marked on court and seed both CurrentlyOnCourt and CurrentlyInGame.
        /// </summary>
        public PlayByPlayState(string rosterName, GameData gameData)
        {
            _gameData = gameData;

            AllPlayers.AddRange(gameData.AwayTeam.Players.Concat(gameData.HomeTeam.Players));

            // Set player on court for starters.
            AllPlayers.ForEach(x => x.IsOnCourt = x.IsStarter);
            
            // Add to list of players on court (currently starters)
            CurrentlyOnCourt.AddRange(AllPlayers.Where(x => x.IsStarter));
            // CurrentlyInGame is a separate list. Substitutions change only CurrentlyOnCourt, and
            // FoulActionCommand copies the court list back into it.
            CurrentlyInGame.AddRange(CurrentlyOnCourt);
            
            // Sync rosters
            SyncRosters(rosterName, gameData);

            // Initialize score dictionary with ngss id and 0 for now.
            Scores[_ngssAwayTeamId] = 0;
            // SyncRosters must run first because it sets these keys. Commands add points under
            // TeamId.ToString(), so the team SourceId must match that string form.
            Scores[_ngssHomeTeamId] = 0;
        }

        /// <summary>
        /// The game data metadata.
        /// </summary>
        public GameData GameData => _gameData;

        /// <summary>
        /// The away teams current score.
        /// </summary>
        public int AwayScore => Scores[_ngssAwayTeamId];

        /// <summary>
        /// The home teams current score.
        /// </summary>
        public int HomeScore => Scores[_ngssHomeTeamId];

        /// <summary>
        /// Team and Player resolve to null for an unknown id. Player is also null for team events,
        /// so commands that dereference state.Player need a player event.
        /// </summary>
        public void UpdateAction (PlayByPlayAction action)
        {
            Team = action.TeamId.HasValue ? GetTeamFromNgssId(action.TeamId.ToString()) : null;
            Player = action.IsPlayerEvent ? GetPlayerFromNgssId(action.PersonId.ToString()) : null;
        }

        #region Private Methods

        private Team GetTeamFromNgssId (string ngssId)
        {
            if (ngssId == _ngssAwayTeamId)
            {
                return _gameData.AwayTeam;
            }
            else if (ngssId == _ngssHomeTeamId)
            {
                return _gameData.HomeTeam;
            }

            return null;
        }

        private Player GetPlayerFromNgssId (string ngssId)
        {
            if (_ngssPlayers.TryGetValue(ngssId, out Player player))
            {
                return player;
            }

            return null;
        }
        
        private void SyncRosters (string rosterName, GameData gameData)
        {
            _ngssAwayTeamId = gameData.AwayTeam.SourceId;
            _ngssHomeTeamId = gameData.HomeTeam.SourceId;

            // Set IDs for source assigned to player/team.
            // Use property to fetch players.
            foreach (var player in AllPlayers)
            {
                // Players without a SourceId can never be resolved by id. If two players share a
                // SourceId, the later one replaces the earlier.
                if (string.IsNullOrEmpty(player.SourceId))
                {
                    continue;
                }

                _ngssPlayers[player.SourceId] = player;
            }
        }
        
        #endregion
    }
}
