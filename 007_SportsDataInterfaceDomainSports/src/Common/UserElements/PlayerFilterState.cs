/*
 * Keeps the away and home rosters and the user's player selection for one user element, and
 * exposes that selection to stat and report filters. SyncTeams replaces the rosters and keeps any
 * earlier selection whose Id still appears. SelectPlayer toggles a player and then removes the
 * earliest picks until the maximums in PlayerFilterProperties hold. All list reads and writes
 * happen under _lock. OnUpdated runs after the lock is released and raises the change events, so
 * listeners then read fresh snapshots through the getters or GetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.UserElements;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
	public abstract class PlayerFilterState : UserElementState, IPlayerFilterState, IStatFilterSource, IReportFilterSource
	{
		/// <summary>
		/// Taken once in the constructor. It is null when the element's properties are of another
		/// type; SyncTeams, SelectPlayer and SelectedPlayerSort read it without a null check.
		/// </summary>
		private PlayerFilterProperties _properties;
		private object _lock = new object();
		private ITeam _awayTeam = null;
		private ITeam _homeTeam = null;
		private List<IPlayer> _awayPlayers = new List<IPlayer>();
		private List<IPlayer> _homePlayers = new List<IPlayer>();
		private List<IPlayer> _selectedPlayers = new List<IPlayer>();
		/// <summary>
		/// Holds the same players as _selectedPlayers, but in the order they were picked.
		/// SelectPlayer uses it to find the oldest pick to remove, while _selectedPlayers holds the
		/// display order.
		/// </summary>
		private readonly List<IPlayer> _selectedPlayersOrder = new List<IPlayer>();

		public PlayerFilterState(IPageService pageService, UserElement userElement)
			: base(pageService, userElement)
		{
			
			_properties = base.UserElement?.Properties as PlayerFilterProperties;
		}

		public event EventHandler StatFilterSourceObjectsChanged;
		public event EventHandler ReportFilterSourceObjectsChanged;

		public IEnumerable<object> StatFilterSourceObjects
		{
			get
			{
				IEnumerable<IPlayer> players;
		
				lock (_lock)
				{
					// Copies the list under the lock so the caller can enumerate it while the
					// selection changes.
					players = _selectedPlayers.ToList();
				}

				return players;
			}
		}

		public IEnumerable<ReportFilterSourceObject> ReportFilterSourceObjects
		{
			get
			{
				List<ReportFilterSourceObject> results = new List<ReportFilterSourceObject>();
				List<IPlayer> players;
		
				lock (_lock)
				{
					players = _selectedPlayers.ToList();
				}

				int count = 1;

				foreach (IPlayer player in players)
				{
					// Names run selected1, selected2 and so on, in the current display order of
					// the selection.
					results.Add(new ReportFilterSourceObject($"selected{count++}", player));
				}

				return results;
			}
		}

		public string Category => "Player";

		public abstract string ReportServiceId { get; }

		protected abstract void SyncDataService();

		protected virtual void SyncTeams(ITeam awayTeam, IEnumerable<IPlayer> awayPlayers, ITeam homeTeam, IEnumerable<IPlayer> homePlayers)
		{
			lock (_lock)
			{
				// The Ids are captured before clearing because the new roster may hold different
				// player instances, so the selection is matched again by Id rather than by
				// reference.
				List<string> selectedIds =
					_selectedPlayers.Select(x => x.Id).ToList();
				List<string> orderedIds =
					_selectedPlayersOrder.Select(x => x.Id).ToList();

				_selectedPlayers.Clear();
				_selectedPlayersOrder.Clear();
			
				_awayTeam = awayTeam;
				_homeTeam = homeTeam;

				_awayPlayers.Clear();
				_homePlayers.Clear();

				_awayPlayers = (awayPlayers ?? Enumerable.Empty<IPlayer>()).ToList();
				_homePlayers = (homePlayers ?? Enumerable.Empty<IPlayer>()).ToList();

				if (_properties.ExcludeInactivePlayers)
				{
					_awayPlayers.RemoveAll(x => x.IsCurrentlyPlaying == false && x.HasPlayingTime == false);
					_homePlayers.RemoveAll(x => x.IsCurrentlyPlaying == false && x.HasPlayingTime == false);
				}

				_awayPlayers.Sort(PlayerSort);
				_homePlayers.Sort(PlayerSort);

				IEnumerable<IPlayer> playerResults =
					_awayPlayers.Concat(_homePlayers);

				// Rebuilds the selection in its previous display order and drops any Id that is no
				// longer in either roster. The pick-order list is rebuilt only from the survivors,
				// so both lists hold the same players.
				foreach (string id in selectedIds)
				{
					IPlayer player = playerResults.FirstOrDefault(x => x.Id == id);

					if (player != null)
					{
						_selectedPlayers.Add(player);
					}
				}

				foreach (string id in orderedIds)
				{
					IPlayer player = _selectedPlayers.FirstOrDefault(x => x.Id == id);

					if (player != null)
					{
						_selectedPlayersOrder.Add(player);
					}
				}
			}

			OnUpdated();
		}

		public void ClearSelectedPlayers()
		{
			lock (_lock)
			{
				_selectedPlayers.Clear();
				_selectedPlayersOrder.Clear();
			}

			OnUpdated();
		}

		public void SelectPlayer(IPlayer player)
		{
			lock (_lock)
			{
				// Selecting a player who is already selected removes them instead, so the call
				// works as a toggle.
				if (_selectedPlayers.Contains(player))
				{
					RemoveSelectedPlayer(player);
				}
				else
				{
					_selectedPlayers.Add(player);
					_selectedPlayersOrder.Add(player);

					// Each pass removes one player, the oldest pick that breaks a limit, and then
					// checks again. Example: with MaximumAwayPlayers 1 and MaximumTotalPlayers 2,
					// picking away A, then home H, then away B removes A and leaves H and B. With
					// a maximum of 0, the player just added is removed again.
					while (true)
					{
						IEnumerable<IPlayer> players = _selectedPlayersOrder.Where(_awayPlayers.Contains);

						if (players.Count() > _properties.MaximumAwayPlayers)
						{
							RemoveSelectedPlayer(players.First());
							continue;
						}

						players = _selectedPlayersOrder.Where(_homePlayers.Contains);

						if (players.Count() > _properties.MaximumHomePlayers)
						{
							RemoveSelectedPlayer(players.First());
							continue;
						}

						if (_selectedPlayers.Count > _properties.MaximumTotalPlayers)
						{
							RemoveSelectedPlayer(_selectedPlayersOrder[0]);
							continue;
						}

						break;
					}

					// Re-sorts the display list after the additions and removals.
					_selectedPlayers.Sort(SelectedPlayerSort);
				}
			}

			OnUpdated();
		}

		private void RemoveSelectedPlayer(IPlayer player)
		{
			_selectedPlayers.Remove(player);
			_selectedPlayersOrder.Remove(player);
		}

		protected override void OnUpdated()
		{
			base.OnUpdated();

			StatFilterSourceObjectsChanged?.Invoke(this, EventArgs.Empty);
			ReportFilterSourceObjectsChanged?.Invoke(this, EventArgs.Empty);
		}

		public override void ValidateProperties()
		{
			base.ValidateProperties();

			if (base.UserElement?.Properties is PlayerFilterProperties properties)
			{
				lock (_lock)
				{
					// Monitor locks are re-entrant, so ClearSelectedPlayers can take _lock again
					// inside this block.
					SyncDataService();

					int awayPlayerCount =
						_awayPlayers.Where(x => _selectedPlayers.Contains(x)).Count();

					int homePlayerCount =
						_homePlayers.Where(x => _selectedPlayers.Contains(x)).Count();

					// Unlike SelectPlayer, which trims the oldest picks, any limit that is
					// exceeded here clears the whole selection.
					bool updateSource =
						(awayPlayerCount > properties.MaximumAwayPlayers ||
						homePlayerCount > properties.MaximumHomePlayers ||
						_selectedPlayers.Count > properties.MaximumTotalPlayers);

					if (updateSource)
					{
						ClearSelectedPlayers();
					}
				}
			}

			// Runs even when nothing changed. When the selection was cleared, the events fire
			// twice, once from ClearSelectedPlayers and once here.
			OnUpdated();
		}

		/// <summary>
		/// With OrderByTeam, away players score -1, home players +1 and players on neither roster
		/// 0, so the list sorts away, then neither, then home. Otherwise the method compares
		/// current positions in _selectedPlayers, so players appended at the end stay after earlier
		/// ones.
		/// </summary>
		private int SelectedPlayerSort(IPlayer p1, IPlayer p2)
		{
			if (_properties.OrderByTeam)
			{
				int result1 = (_awayPlayers.Contains(p1) ? -1 : 0) + (_homePlayers.Contains(p1) ? 1 : 0);
				int result2 = (_awayPlayers.Contains(p2) ? -1 : 0) + (_homePlayers.Contains(p2) ? 1 : 0);

				return result1.CompareTo(result2);
			}

			return _selectedPlayers.IndexOf(p1) - _selectedPlayers.IndexOf(p2);
		}

		IPlayerFilterData IPlayerFilterState.GetData() => GetData();

		/// <summary>
		/// The lists are copied under the lock, while the team and player objects themselves are
		/// shared with the caller.
		/// </summary>
		public virtual Data GetData()
		{
			lock (_lock)
			{
				Data data = new Data()
				{
					AwayTeam = _awayTeam,
					HomeTeam = _homeTeam,
					AwayPlayers = _awayPlayers.ToList(),
					HomePlayers = _homePlayers.ToList(),
					SelectedPlayers = _selectedPlayers.ToList()
				};

				return data;
			}
		}

		/// <summary>
		/// Comparing y to x makes true sort before false. The order is players on the field first,
		/// then players with playing time, then jersey number.
		/// </summary>
		protected virtual int PlayerSort(IPlayer x, IPlayer y)
		{
			if (x.IsCurrentlyPlaying != y.IsCurrentlyPlaying)
			{
				return y.IsCurrentlyPlaying.CompareTo(x.IsCurrentlyPlaying);
			}
			else if (x.HasPlayingTime != y.HasPlayingTime)
			{
				return y.HasPlayingTime.CompareTo(x.HasPlayingTime);
			}

			return SportUtils.PlayerJerseyNumberCompare(x, y);
		}

		public class Data : IPlayerFilterData
		{
			public ITeam AwayTeam { get; set; }
			public ITeam HomeTeam { get; set; }
			public List<IPlayer> AwayPlayers { get; set; }
			public List<IPlayer> HomePlayers { get; set; }
			public List<IPlayer> SelectedPlayers { get; set; }
		}
	}
}
