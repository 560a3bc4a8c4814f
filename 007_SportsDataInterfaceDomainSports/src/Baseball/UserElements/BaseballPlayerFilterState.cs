/*
 * Filters each baseball team's players by the element's selection and player type, and hands both
 * teams and their filtered players to the base player filter through SyncTeams. The constructor
 * and ValidateProperties both refresh the lineup-order sort flag before syncing. Game-data updates
 * trigger a resync, and PlayerSort uses the flag to order players by lineup slot and then pitching
 * order before falling back to the base comparison.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Baseball.Extensions;
using SportsDataInterface.Domain.Sports.Baseball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Services;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SportsDataInterface.Domain.Sports.Baseball.UserElements
{
	public abstract class BaseballPlayerFilterState : PlayerFilterState
	{
		#region Private Data

		private IBaseballDataService _dataService = null;

		private bool _sortByLineupOrder = false;

		#endregion

		#region Constructor(s)

		public BaseballPlayerFilterState(IPageService pageService, UserElement userElement)
			: base(pageService, userElement)
		{
			if (pageService?.DataService is IBaseballDataService dataService)
			{
				_dataService = dataService;
				_dataService.GameDataUpdated += DataService_GameDataUpdated;

				SetSortByLineupOrder();
				SyncDataService();
			}
		}

		#endregion

		#region Event Handlers

		private void DataService_GameDataUpdated(object sender, EventArgs e)
		{
			SyncDataService();
		}

		#endregion

		#region Protected Methods

		protected override void SyncDataService()
		{
			// With no game data, both teams are null and FilterPlayers returns null for each.
			var gameData = _dataService?.CurrentGameData;

			SyncTeams(
				gameData?.AwayTeam,
				FilterPlayers(gameData?.AwayTeam),
				gameData?.HomeTeam,
				FilterPlayers(gameData?.HomeTeam));
		}

		#endregion

		#region Private Methods

		private IEnumerable<IPlayer> FilterPlayers(ITeam team)
		{
			// A non-Team input gives null; a Team whose element properties are of another type
			// gives an empty list.
			if (team is Team baseballTeam)
			{
				var players = new List<Player>();

				if (UserElement.Properties is BaseballPlayerFilterProperties filterProperties)
				{
					switch (filterProperties.Selection)
					{
						case BaseballPlayerSelection.All:
							players.AddRange(baseballTeam.Players);
							break;
						case BaseballPlayerSelection.StartingLineups:
						case BaseballPlayerSelection.CurrentLineups:
						case BaseballPlayerSelection.CurrentLineupsEx:
							var includeExtra = filterProperties.Selection == BaseballPlayerSelection.CurrentLineupsEx;
							var includeOnlyActiveStarters = filterProperties.Selection == BaseballPlayerSelection.StartingLineups;
							int count = includeExtra ? 99 : 9;

							for (var n = 1; n <= count; ++n)
							{
								var player = baseballTeam.GetPlayerByLineupSlot(n, includeExtra, includeOnlyActiveStarters);

								if (player != null)
								{
									players.Add(player);
								}
							}

							var pitchers = baseballTeam.Pitchers;
							// For example, with 3 pitchers: StartingLineups gives count 1 and
							// start 0, so only the first pitcher; CurrentLineups gives count 3 and
							// start 2, so only the last pitcher; CurrentLineupsEx starts at 0, so
							// all three.
							count = includeOnlyActiveStarters ? Math.Min(1, pitchers.Count()) : pitchers.Count();

							for (var n = includeExtra ? 0 : Math.Max(0, count - 1); n < count; ++n)
							{
								var player = pitchers.ElementAt(n);

								// The Contains check keeps a pitcher who also bats in a lineup
								// slot from being added twice.
								if (!players.Contains(player))
								{
									players.Add(player);
								}
							}
							break;
						case BaseballPlayerSelection.Bench:
							// The bench is the roster minus every player in any lineup slot and
							// every pitcher in Pitchers.
							var playersToRemove = baseballTeam.Lineup.Slots.SelectMany(x => x.Players.Select(slot => slot.Player));
							playersToRemove = playersToRemove.Concat(baseballTeam.Pitchers);

							players.AddRange(baseballTeam.Players.Where(x => !playersToRemove.Contains(x)));
							break;
					}

					switch (filterProperties.Type)
					{
						case BaseballPlayerType.Batters:
							// Batters drops pitchers who are not in the batting lineup; Pitchers
							// drops hitters who are not in the pitching lineup.
							players.RemoveAll(x => x.IsPitcher && !x.IsInBattingLineup);
							break;
						case BaseballPlayerType.Pitchers:
							players.RemoveAll(x => x.IsHitter && !x.IsInPitchingLineup);
							break;
					}
				}

				return players;
			}

			return null;
		}

		#endregion

		#region Overridden Methods

		public override void ValidateProperties()
		{
			// The flag and player lists are refreshed before the base validation runs.
			SetSortByLineupOrder();
			SyncDataService();

			base.ValidateProperties();
		}

		private void SetSortByLineupOrder()
		{
			_sortByLineupOrder = false;

			if (UserElement?.Properties is BaseballPlayerFilterProperties filterProperties)
			{
				_sortByLineupOrder = filterProperties.SortByLineupOrder;
			}
		}

		protected override int PlayerSort(IPlayer x, IPlayer y)
		{
			// Lineup ordering applies only when the flag is set and both values are Player; equal
			// keys fall through to the base comparison.
			if (_sortByLineupOrder && x is Player playerX && y is Player playerY)
			{
				var xs = GetSortString(playerX);
				var ys = GetSortString(playerY);

				if (xs != ys)
				{
					return xs.CompareTo(ys);
				}
			}

			return base.PlayerSort(x, y);
		}

		private string GetSortString(Player player)
		{
			// Two-digit zero padding makes string order follow numeric order for values up to 99:
			// LineupOrder 2 with PitchingOrder 0 gives "02.00", which sorts before "10.00".
			return $"{player.LineupOrder:00}.{player.PitchingOrder:00}";
		}

		#endregion
	}
}
