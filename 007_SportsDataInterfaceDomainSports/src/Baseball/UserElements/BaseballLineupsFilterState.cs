/*
 * Builds per-team player lineups for the current baseball game and exposes them as report filter
 * source objects. The constructor reads the filter properties from the user element, subscribes to
 * the data service's game-data updates and syncs once. Each sync stores the away and home teams,
 * rebuilds the team, selected-team and lineup lists in ValidateTeams, and then raises the update
 * and filter-changed events. All team and list state is read and written under one lock, and
 * callers receive copies through GetData or ReportFilterSourceObjects.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Extensions;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.UserElements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
	public abstract class BaseballLineupsFilterState : UserElementState, IReportFilterSource
	{
		#region Private Members

		/// <summary>
		/// Supplies Mode and Selection to SelectTeam and ValidateTeams; it is null when the
		/// element's properties are of another type.
		/// </summary>
		private BaseballLineupsFilterProperties _properties;

		#endregion

		#region Public Members

		public abstract string ReportServiceId { get; }

		#endregion

		#region Private Data

		protected IBaseballDataService _dataService = null;

		/// <summary>
		/// Guards the two teams and the three lists, so the rebuild in ValidateTeams and the copies
		/// made by GetData and ReportFilterSourceObjects never interleave.
		/// </summary>
		private object _lock = new object();

		private ITeam _awayTeam = null;
		private ITeam _homeTeam = null;
		private List<ITeam> _teams = new List<ITeam>();
		private List<ITeam> _selectedTeams = new List<ITeam>();
		private List<Lineup> _lineups = new List<Lineup>();

		#endregion

		#region Constructor(s)

		protected BaseballLineupsFilterState(IPageService pageService, UserElement userElement)
			: base(pageService, userElement)
		{
			_properties = UserElement?.Properties as BaseballLineupsFilterProperties;

			// The state subscribes and syncs only when the page's data service is a baseball
			// service; otherwise the lists stay empty.
			if (pageService?.DataService is IBaseballDataService dataService)
			{
				_dataService = dataService;
				_dataService.GameDataUpdated += DataService_GameDataUpdated;

				// SyncDataService is virtual, so an override runs here before a derived
				// constructor body has run.
				SyncDataService();
			}
		}

		#endregion

		#region Event Handlers

		public event EventHandler StatFilterSourceObjectsChanged;
		public event EventHandler ReportFilterSourceObjectsChanged;

		private void DataService_GameDataUpdated(object sender, EventArgs e)
		{
			SyncDataService();
		}

		#endregion

		#region Public Properties

		public IEnumerable<ReportFilterSourceObject> ReportFilterSourceObjects
		{
			get
			{
				var list = new List<ReportFilterSourceObject>();
				List<IPlayer> players;

				lock (_lock)
				{
					// The players are flattened into a new list under the lock, so the wrapping
					// below runs without holding it.
					players = _lineups.SelectMany(x => x.Players).ToList();
				}

				int n = 1;

				foreach (var player in players)
				{
					// Keys are numbered across all lineups in order, so in Comparison mode with
					// two nine-player lineups the away players get selected1 to selected9 and the
					// home players selected10 to selected18.
					list.Add(new ReportFilterSourceObject($"selected{n++}", player));
				}

				return list;
			}
		}

		public string Category => "Player";

		#endregion

		#region Protected Methods

		/// <summary>
		/// A null data service or null game data passes two null teams, which leaves all lists
		/// empty after validation.
		/// </summary>
		protected virtual void SyncDataService()
		{
			var gameData = _dataService?.CurrentGameData;

			SyncTeams(gameData?.AwayTeam, gameData?.HomeTeam);
		}

		protected virtual void SyncTeams(ITeam awayTeam, ITeam homeTeam)
		{
			lock (_lock)
			{
				_awayTeam = awayTeam;
				_homeTeam = homeTeam;

				ValidateTeams();
			}

			// The update events are raised after the lock is released, so handlers run without
			// holding it.
			OnUpdated();
		}

		#endregion

		#region Public Methods

		public void SelectTeam(ITeam team)
		{
			// Selection requests are ignored in every mode except Selectable.
			if (_properties.Mode != TeamFilterMode.Selectable)
			{
				return;
			}

			lock (_lock)
			{
				// The chosen team is stored only so that ValidateTeams can read its Id. The team
				// kept is the one whose Id matches the away or home team; if neither matches, the
				// away team is kept.
				_selectedTeams.Clear();

				_selectedTeams.Add(team);

				ValidateTeams();
			}

			OnUpdated();
		}

		#endregion

		#region Protected Methods

		protected override void OnUpdated()
		{
			base.OnUpdated();

			StatFilterSourceObjectsChanged?.Invoke(this, EventArgs.Empty);
			ReportFilterSourceObjectsChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Validate the current properties for the user element
		/// </summary>
		/// <remarks>
		/// Perform any validations on the current properties (for example, bounding values within range). Events to
		/// update the state should be raised in this method to ensure the state is updated if the properties are missing
		/// or out of range.
		/// </remarks>
		public override void ValidateProperties()
		{
			base.ValidateProperties();

			ValidateTeams();

			OnUpdated();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Rebuilds _teams, _selectedTeams and _lineups from the stored away and home teams, the
		/// Mode and the Selection.
		/// </summary>
		private void ValidateTeams()
		{
			lock (_lock)
			{
				// The previous selection Id is captured before the lists are cleared, so
				// Selectable mode can restore it; with zero or two selected teams no Id is kept.
				var selectedTeamId = _selectedTeams.Count == 1 ? _selectedTeams[0].Id : null;

				_teams.Clear();
				_selectedTeams.Clear();
				_lineups.Clear();

				// If either team is missing, all three lists stay empty.
				if (_awayTeam == null || _homeTeam == null)
				{
					return;
				}

				_teams.Add(_awayTeam);
				_teams.Add(_homeTeam);

				switch (_properties.Mode)
				{
					case TeamFilterMode.AwayTeam:
						_teams.Remove(_homeTeam);

						_selectedTeams.Add(_awayTeam);
						break;
					case TeamFilterMode.HomeTeam:
						_teams.Remove(_awayTeam);

						_selectedTeams.Add(_homeTeam);
						break;
					case TeamFilterMode.Comparison:
						_selectedTeams.Add(_awayTeam);
						_selectedTeams.Add(_homeTeam);
						break;
					case TeamFilterMode.Selectable:
						// For example, if the home team was selected and its Id still matches, it
						// stays selected; after a new game with different Ids, _teams[0] (the away
						// team) is used.
						if (!string.IsNullOrEmpty(selectedTeamId) && _teams.Any(x => x.Id == selectedTeamId))
						{
							_selectedTeams.Add(_teams.FirstOrDefault(x => x.Id == selectedTeamId));
						}
						else
						{
							_selectedTeams.Add(_teams[0]);
						}
						break;
				}

				foreach (var selectedTeam in _selectedTeams)
				{
					var lineup = new Lineup
					{
						Team = selectedTeam
					};

					lineup.Players = new List<IPlayer>();

					// Only a concrete baseball Team yields players; any other ITeam gets a lineup
					// with an empty player list.
					if (selectedTeam is Team team)
					{
						switch (_properties.Selection)
						{
							case BaseballLineupsSelection.StartingLineups:
							case BaseballLineupsSelection.CurrentLineups:
							case BaseballLineupsSelection.CurrentLineupsEx:
								var includeExtra = _properties.Selection == BaseballLineupsSelection.CurrentLineupsEx;
								var includeOnlyActiveStarters = _properties.Selection == BaseballLineupsSelection.StartingLineups;
								// StartingLineups reads slots 1 to 9 with active starters only,
								// CurrentLineups reads slots 1 to 9, and CurrentLineupsEx reads
								// slots 1 to 99 including extras; empty slots are skipped.
								var count = includeExtra ? 99 : 9;

								for (var n = 1; n <= count; ++n)
								{
									var player = team.GetPlayerByLineupSlot(n, includeExtra, includeOnlyActiveStarters);

									if (player != null)
									{
										lineup.Players.Add(player);
									}
								}
								break;
							case BaseballLineupsSelection.CurrentPitchers:
								// The current pitcher is taken as the last entry in Pitchers.
								var currentPitcher = team.Pitchers?.LastOrDefault();

								if (currentPitcher != null)
								{
									lineup.Players.Add(currentPitcher);
								}
								break;
							case BaseballLineupsSelection.StartingPitchers:
								var startingPitcher = team.GetPitcherByIndex(1);

								if (startingPitcher != null)
								{
									lineup.Players.Add(startingPitcher);
								}
								break;
							case BaseballLineupsSelection.CurrentPitchersEx:
								// Pitchers are read from index 1 upward until the first null, up
								// to index 99.
								for (int inum = 1; inum < 100; inum++)
								{
									var currentExtraPitcher = team.GetPitcherByIndex(inum);

									if (currentExtraPitcher == null)
									{
										break;
									}

									lineup.Players.Add(currentExtraPitcher);
								}
								break;
							case BaseballLineupsSelection.DefensiveLineups:
								// The list is the current pitcher followed by the eight fielders
								// in this fixed order; a position with no player is skipped, so
								// the list can be shorter than nine.
								var positions = new[] { "c", "1b", "2b", "3b", "ss", "lf", "cf", "rf" };
								var cp = team.Pitchers?.LastOrDefault();

								if (cp != null)
								{
									lineup.Players.Add(cp);
								}

								foreach (var position in positions)
								{
									var player = team.GetPlayerByPosition(position);

									if (player != null)
									{
										lineup.Players.Add(player);
									}
								}
								break;
						}
					}

					_lineups.Add(lineup);
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns fresh lists and Lineup objects, so callers can iterate without the lock; the
		/// team and player objects themselves are shared.
		/// </summary>
		public virtual Data GetData()
		{
			lock (_lock)
			{
				var returnValue = new Data
				{
					Teams = _teams.ToList(),
					SelectedTeams = _selectedTeams.ToList()
				};

				returnValue.Lineups = new List<Lineup>();

				foreach (var lineup in _lineups)
				{
					returnValue.Lineups.Add(new Lineup
					{
						Team = lineup.Team,
						Players = lineup.Players.ToList()
					});
				}

				return returnValue;
			}
		}

		/// <summary>
		/// One team and its players, kept in the order in which ValidateTeams added them.
		/// </summary>
		public class Lineup
		{
			public ITeam Team { get; set; }

			public List<IPlayer> Players { get; set; }
		}

		/// <summary>
		/// A snapshot of the filter state as produced by GetData.
		/// </summary>
		public class Data
		{
			public List<ITeam> Teams { get; set; }

			public List<ITeam> SelectedTeams { get; set; }

			public List<Lineup> Lineups { get; set; }
		}
	}
}
