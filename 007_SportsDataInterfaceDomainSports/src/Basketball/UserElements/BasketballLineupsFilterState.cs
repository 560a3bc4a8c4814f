/*
 * Holds the team and lineup selection for a basketball lineups filter element and publishes the
 * chosen players as report filter source objects. The constructor binds to the page's basketball
 * data service if there is one. Each game-data update then runs SyncDataService into SyncTeams,
 * which stores the away and home teams and rebuilds every list through ValidateTeams. SelectTeam,
 * Update, GetData and ReportFilterSourceObjects share those lists under one lock. After a rebuild,
 * OnUpdated raises both change events so listeners can re-read the players or a GetData snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Basketball.Utilities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.Sports.Common.Utilities;
using SportsDataInterface.Domain.UserElements;

namespace SportsDataInterface.Domain.Sports.Basketball.UserElements
{
	public abstract class BasketballLineupsFilterState: UserElementState, IReportFilterSource
	{
		#region Members

		/// <summary>
		/// Set only when the page's data service is a basketball one; while null, SyncDataService
		/// passes null teams, which leaves every list empty.
		/// </summary>
		protected IBasketballDataService _dataService = null;

		/// <summary>
		/// Guards the two team fields and the three lists; C# locks are re-entrant, so
		/// ValidateTeams can take it again when its caller already holds it.
		/// </summary>
		private object _lock = new object();
		/// <summary>
		/// Cast with 'as', so it is null unless the element carries
		/// BasketballLineupsFilterProperties; Mode, Type and SortOrder are read from it on every
		/// rebuild.
		/// </summary>
		private BasketballLineupsFilterProperties _properties;
		private ITeam _awayTeam = null;
		private ITeam _homeTeam = null;
		/// <summary>
		/// Both teams unless the mode is AwayTeam or HomeTeam, which keep only that one; empty when
		/// either team is missing.
		/// </summary>
		private List<ITeam> _teams = new List<ITeam>();
		/// <summary>
		/// In Selectable mode the single pick is carried across rebuilds by team Id.
		/// </summary>
		private List<ITeam> _selectedTeams = new List<ITeam>();
		/// <summary>
		/// One Lineup per selected team, in the same order as _selectedTeams.
		/// </summary>
		private List<Lineup> _lineups = new List<Lineup>();

		#endregion


		#region Constructor

		protected BasketballLineupsFilterState(IPageService pageService, UserElement userElement): base(pageService, userElement)
		{
			_properties = UserElement?.Properties as BasketballLineupsFilterProperties;

			if (pageService?.DataService is IBasketballDataService dataService)
			{
				_dataService = dataService;
				_dataService.GameDataUpdated += DataService_GameDataUpdated;
				// SyncDataService is virtual, so an override in a derived class runs here, before
				// that class's own constructor body.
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


		#region Interface IReportFilterSource

		public abstract string ReportServiceId { get; }

		/// <summary>
		/// Flattens all lineups into one player list keyed selected1, selected2 and so on. For
		/// example, Comparison mode with 5 away and 5 home starters gives selected1–selected5 for
		/// away and selected6–selected10 for home.
		/// </summary>
		public IEnumerable<ReportFilterSourceObject> ReportFilterSourceObjects
		{
			get
			{
				var objects = new List<ReportFilterSourceObject>();
				var players = new List<IPlayer>();

				lock (_lock)
				{
					// ToList copies the players inside the lock so a concurrent rebuild cannot
					// change the list while it is wrapped.
					players = _lineups.SelectMany(x => x.Players).ToList();
				}

				int index = 1;

				foreach (var player in players)
				{
					objects.Add(new ReportFilterSourceObject($"selected{index++}", player));
				}

				return objects;
			}
		}

		public string Category => "Player";

		#endregion


		#region Virtual Methods

		/// <summary>
		/// A null service or null game data yields null teams, which clears all lists.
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

			// Raised after the lock is released, so handlers that call GetData or
			// ReportFilterSourceObjects see the rebuilt lists.
			OnUpdated();
		}

		/// <summary>
		/// Leaving exactly one entry lets ValidateTeams keep it when its Id matches a current team;
		/// otherwise the away team is selected.
		/// </summary>
		public void SelectTeam(ITeam team)
		{
			if (_properties.Mode != TeamFilterMode.Selectable)
			{
				return;
			}

			lock (_lock)
			{
				_selectedTeams.Clear();
				_selectedTeams.Add(team);
				ValidateTeams();
			}

			OnUpdated();
		}

		protected override void OnUpdated()
		{
			base.OnUpdated();

			StatFilterSourceObjectsChanged?.Invoke(this, EventArgs.Empty);
			ReportFilterSourceObjectsChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion


		#region Public Methods

		/// <summary>
		/// Rebuilds from the stored teams before the base update runs.
		/// </summary>
		public override void Update()
		{
			lock (_lock)
			{
				ValidateTeams();
			}

			base.Update();
		}

		// Validate User Element Properties (except Parent and Id)
		public override void ValidateProperties()
		{
			base.ValidateProperties();
			ValidateTeams();
		}

		private void ValidateTeams()
		{
			lock (_lock)
			{
				// Read before the clear; only a single selection counts. After Comparison mode
				// (two selected), switching to Selectable falls back to the away team.
				var selectedTeamId = _selectedTeams.Count == 1 ? _selectedTeams[0].Id : null;

				_teams.Clear();
				_selectedTeams.Clear();
				_lineups.Clear();

				// With either team missing, all three lists stay empty.
				if (_awayTeam == null || _homeTeam == null)
				{
					return;
				}

				// Add teams to list
				_teams.Add(_awayTeam);
				// Away is added first, so _teams[0] is the away team, the Selectable default.
				_teams.Add(_homeTeam);

				// Check team mode
				switch (_properties.Mode)
				{
					case TeamFilterMode.AwayTeam:
						_teams.Remove(_homeTeam); // Remove Home Team
						_selectedTeams.Add(_awayTeam); // Select Away Team
						break;
					case TeamFilterMode.HomeTeam:
						_teams.Remove(_awayTeam); // Remove Away Team
						_selectedTeams.Add(_homeTeam); // Select Home Team
						break;
					case TeamFilterMode.Comparison:
						_selectedTeams.Add(_awayTeam); // Select Away Team
						_selectedTeams.Add(_homeTeam); // Select Home Team
						break;
					case TeamFilterMode.Selectable:
						// Matching by Id rather than by reference keeps the pick when new game
						// data brings new team objects.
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

				// Build team data
				foreach (var team in _selectedTeams)
				{
					// A lineup is added for every selected team even when no player passes the
					// filter.
					var new_lineup = new Lineup { Team = team };

					new_lineup.Players = new List<IPlayer>();

					// Get team data list 
					if (team is Entities.Team basketball_team)
					{
						switch (_properties.Type)
						{
							case LineupsType.Starters:
								new_lineup.Players.AddRange(basketball_team.Players.Where(x => x.IsStarter));
								break;
							case LineupsType.OnCourt:
								new_lineup.Players.AddRange(basketball_team.Players.Where(x => x.IsOnCourt));
								break;
						}
					}

					// Sort data list
					switch (_properties.SortOrder)
					{
						case LineupsSortOrder.Position:
							new_lineup.Players.Sort(BasketballUtils.PlayerPositionCompare);
							break;
						case LineupsSortOrder.JerseyNumber:
							new_lineup.Players.Sort(SportUtils.PlayerJerseyNumberCompare);
							break;
						case LineupsSortOrder.FullName:
							new_lineup.Players.Sort(SportUtils.PlayerFullNameCompare);
							break;
						case LineupsSortOrder.LastName:
							new_lineup.Players.Sort(SportUtils.PlayerLastNameCompare);
							break;
					}

					_lineups.Add(new_lineup);
				}
			}
		}

		/// <summary>
		/// Returns new lists so callers can enumerate them without the lock; the team and player
		/// objects inside are shared.
		/// </summary>
		public virtual Data GetData()
		{
			lock (_lock)
			{
				var data = new Data
				{
					Teams = _teams.ToList(),
					SelectedTeams = _selectedTeams.ToList()
				};

				// Copy lineups
				data.Lineups = new List<Lineup>();

				foreach (var lineup in _lineups)
				{
					data.Lineups.Add(new Lineup { Team = lineup.Team, Players = lineup.Players.ToList() });
				}

				return data; 
			}
		}

		public class Lineup
		{
			public ITeam Team { get; set; }

			public List<IPlayer> Players { get; set; }
		}

		public class Data
		{
			public List<ITeam> Teams { get; set; }

			public List<ITeam> SelectedTeams { get; set; }

			public List<Lineup> Lineups { get; set; }
		}

		#endregion
	}
}
