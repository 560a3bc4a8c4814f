using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Basketball.UserControls.ViewModels.Game
{
    /// <summary>
    /// Dialog listing the players of both teams of a game, each with a primary position to pick.
    /// The caller writes the picked positions as roster overrides when the dialog is accepted.
    /// </summary>
    public class GamePlayerPositionsViewModel : BaseDialogViewModel
    {
        public GamePlayerPositionsViewModel(GameData gameData)
        {
            AwayTeamName = gameData?.AwayTeam?.Metadata?.Name;
            HomeTeamName = gameData?.HomeTeam?.Metadata?.Name;
            AwayPlayers = CreatePlayers(gameData?.AwayTeam);
            HomePlayers = CreatePlayers(gameData?.HomeTeam);
        }

        public string AwayTeamName { get; }

        public string HomeTeamName { get; }

        public IEnumerable<GamePlayerPositionViewModel> AwayPlayers { get; }

        public IEnumerable<GamePlayerPositionViewModel> HomePlayers { get; }

        public ICommand SaveCommand => new RelayCommand(_ => Close(true));

        private static IEnumerable<GamePlayerPositionViewModel> CreatePlayers(Team team)
        {
            return (team?.Players ?? Enumerable.Empty<Player>()).Select(x => new GamePlayerPositionViewModel(x)).ToList();
        }
    }

    /// <summary>
    /// A position choice; a null Position stands for "no position".
    /// </summary>
    public class PlayerPositionViewModel
    {
        public PlayerPositionViewModel(string position)
        {
            Position = position;
        }

        public string Position { get; }

        public string Name => Position ?? "(none)";
    }

    public class GamePlayerPositionViewModel : BaseViewModel
    {
        /// <summary>
        /// The positions the position sort knows, from point guard to the centre hybrids.
        /// </summary>
        private static readonly string[] KnownPositions = { null, "PG", "SG", "G", "GF", "GC", "SF", "PF", "F", "FG", "FC", "C", "CG", "CF" };

        private PlayerPositionViewModel _selectedPosition;

        public GamePlayerPositionViewModel(Player player)
        {
            Player = player;

            // Starts from the position now in use, override included; an unknown one is offered too.
            string current = RosterManager.Instance.GetPlayerOverride((IPlayer)player, nameof(player.PrimaryPosition), player.PrimaryPosition);
            if (string.IsNullOrEmpty(current))
                current = null;

            Positions = KnownPositions.Concat(KnownPositions.Contains(current) ? new string[0] : new[] { current })
                .Select(x => new PlayerPositionViewModel(x))
                .ToList();
            _selectedPosition = Positions.First(x => x.Position == current);
        }

        public Player Player { get; }

        public string Name => Player.Metadata?.FullName;

        public string JerseyNumber => Player.Metadata?.JerseyNumber;

        public IEnumerable<PlayerPositionViewModel> Positions { get; }

        public PlayerPositionViewModel SelectedPosition
        {
            get => _selectedPosition;
            set
            {
                if (_selectedPosition != value)
                {
                    _selectedPosition = value;
                    NotifyPropertyChanged(nameof(SelectedPosition));
                }
            }
        }
    }
}
