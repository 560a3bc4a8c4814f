/*
 * Bundles the game, team and player behind one leader-board line; all three are fixed at
 * construction.
 */
namespace SportsDataInterface.Domain.Sports.Basketball.Entities
{
    public class LeaderEntry
    {
        public LeaderEntry(GameData gameData, Team team, Player player)
        {
            GameData = gameData;
            Team = team;
            Player = player;
        }

        public GameData GameData { get; }

        public Team Team { get; }

        public Player Player { get; }
    }
}
