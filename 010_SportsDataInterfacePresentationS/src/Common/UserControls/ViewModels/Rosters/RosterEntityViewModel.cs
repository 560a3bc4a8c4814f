using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Projects;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Rosters
{
    /// <summary>
    /// One team or player whose shown values are its own values with the project's roster
    /// overrides laid over them. An edit is stored as an override under the value's name; setting
    /// a value back to the entity's own value removes that override.
    /// </summary>
    public abstract class RosterEntityViewModel : BaseViewModel
    {
        private readonly Func<RosterOverrideCollection> _loadOverrides;
        private readonly Action<RosterOverrideCollection> _saveOverrides;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        protected RosterEntityViewModel(Func<RosterOverrideCollection> loadOverrides, Action<RosterOverrideCollection> saveOverrides)
        {
            _loadOverrides = loadOverrides;
            _saveOverrides = saveOverrides;
        }

        protected void SetOwnValue(string name, string value) => _values[name] = value ?? string.Empty;

        protected string GetValue(string name)
        {
            string overrideValue = _loadOverrides()?.GetValue(name);
            return string.IsNullOrEmpty(overrideValue) ? _values[name] : overrideValue;
        }

        protected void SetValue(string name, string value, [CallerMemberName] string propertyName = null)
        {
            // Entities with no id (or no roster name) cannot hold overrides.
            RosterOverrideCollection overrides = _loadOverrides();
            if (overrides == null)
                return;

            overrides.UpdateValue(name, value == _values[name] ? string.Empty : value);
            _saveOverrides(overrides);
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        /// Re-reads every shown value, e.g. after a project load replaced the overrides.
        /// </summary>
        public virtual void Refresh() => NotifyPropertyChanged(string.Empty);
    }

    /// <summary>
    /// A roster team, or a team of the current game, with its players.
    /// </summary>
    public class RosterTeamViewModel : RosterEntityViewModel
    {
        public RosterTeamViewModel(IRosterTeam team)
            : base(() => RosterManager.Instance.GetRosterEntityOverrides(team), o => RosterManager.Instance.SetRosterEntityOverrides(team, o))
        {
            RosterTeam = team;
            SetOwnValue(nameof(Hometown), team.Hometown);
            SetOwnValue(nameof(Nickname), team.Nickname);
            SetOwnValue(nameof(CityCode), team.CityCode);
            Players = team.Players.Select(x => new RosterPlayerViewModel(x)).ToList();
        }

        public RosterTeamViewModel(ITeam team)
            : base(() => RosterManager.Instance.GetRosterEntityOverrides(team), o => RosterManager.Instance.SetRosterEntityOverrides(team, o))
        {
            SetOwnValue(nameof(Hometown), team.Metadata?.Market);
            SetOwnValue(nameof(Nickname), team.Metadata?.Name);
            SetOwnValue(nameof(CityCode), team.Metadata?.Alias);
            Players = (team.Players ?? Enumerable.Empty<IPlayer>()).Select(x => new RosterPlayerViewModel(x)).ToList();
        }

        /// <summary>
        /// The roster team; null for a team of the current game.
        /// </summary>
        public IRosterTeam RosterTeam { get; }

        public IEnumerable<RosterPlayerViewModel> Players { get; }

        public string Hometown { get => GetValue(nameof(Hometown)); set => SetValue(nameof(Hometown), value); }

        public string Nickname { get => GetValue(nameof(Nickname)); set => SetValue(nameof(Nickname), value); }

        public string CityCode { get => GetValue(nameof(CityCode)); set => SetValue(nameof(CityCode), value); }

        public override void Refresh()
        {
            base.Refresh();
            foreach (var player in Players)
                player.Refresh();
        }
    }

    /// <summary>
    /// A roster player, or a player of the current game. The jersey is stored under "Jersey", the
    /// name the tokenizers read.
    /// </summary>
    public class RosterPlayerViewModel : RosterEntityViewModel
    {
        public RosterPlayerViewModel(IRosterPlayer player)
            : base(() => RosterManager.Instance.GetRosterEntityOverrides(player), o => RosterManager.Instance.SetRosterEntityOverrides(player, o))
        {
            SetOwnValue(nameof(FirstName), player.FirstName);
            SetOwnValue(nameof(LastName), player.LastName);
            SetOwnValue("Jersey", player.JerseyNumber);
            SetOwnValue(nameof(Position), player.Position);
            SetOwnValue(nameof(PrimaryPosition), player.PrimaryPosition);
        }

        public RosterPlayerViewModel(IPlayer player)
            : base(() => RosterManager.Instance.GetRosterEntityOverrides(player), o => RosterManager.Instance.SetRosterEntityOverrides(player, o))
        {
            SetOwnValue(nameof(FirstName), player.Metadata?.FirstName);
            SetOwnValue(nameof(LastName), player.Metadata?.LastName);
            SetOwnValue("Jersey", player.Metadata?.JerseyNumber);
            SetOwnValue(nameof(Position), player.Position);
            SetOwnValue(nameof(PrimaryPosition), player.PrimaryPosition);
        }

        public string FirstName { get => GetValue(nameof(FirstName)); set => SetValue(nameof(FirstName), value); }

        public string LastName { get => GetValue(nameof(LastName)); set => SetValue(nameof(LastName), value); }

        public string JerseyNumber { get => GetValue("Jersey"); set => SetValue("Jersey", value); }

        public string Position { get => GetValue(nameof(Position)); set => SetValue(nameof(Position), value); }

        public string PrimaryPosition { get => GetValue(nameof(PrimaryPosition)); set => SetValue(nameof(PrimaryPosition), value); }
    }
}
