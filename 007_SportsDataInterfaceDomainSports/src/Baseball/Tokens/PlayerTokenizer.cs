/*
 * Exposes a baseball player, with the game data and team it was built from, as tokens: a team
 * object, hitting and pitching split objects, a scorecard, and handedness and long position
 * values. In an All-Star game the team is looked up in the roster instead of taken from the
 * constructor. GetOverride can replace the jersey number from baseball settings before the base
 * class sees it.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Sports.Baseball.Configuration;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Domain.Sports.Common.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
	public class PlayerTokenizer : BasePlayerTokenizer
	{
		#region Properties

		public GameData GameData { get; }
		public Player Player { get; }
		public Team Team { get; }

		#endregion

		#region Constructor(s)

		public PlayerTokenizer(GameData gameData, Player player, Team team)
			: base(player)
		{
			GameData = gameData;
			Player = player;
			Team = team;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns null when there is no game data; for any game type other than AllStar it wraps
		/// the team passed to the constructor.
		/// </summary>
		[TokenObject("team")]
		public TeamTokenizer TeamTokenizer
		{
			get
			{
				if (GameData == null)
				{
					return null;
				}
				else if (GameData?.GameType == GameType.AllStar)
				{
					//All-Star games specify team as NL or AL, so that won't play well with tour rosters. Since we can't count
					//on the team bug being available, we need to use something else to look up the actual team and get its info.
					return new TeamTokenizer(GameData, GetRosterTeam(Player));

				}
				else
				{
					return new TeamTokenizer(GameData, Team);
				}
			}
		}

		[TokenObject("hitting")]
		public HittingSplitTokenizer GetHittingTokenizer()
		{
			return new HittingSplitTokenizer(Player);
		}

		[TokenObject("pitching")]
		public PitchingSplitTokenizer GetPitchingTokenizer()
		{
			return new PitchingSplitTokenizer(Player);
		}

		[TokenValue("position.long")]
		public string PositionLong => Position != null ? BaseballHittingSummaryHelper.GetLongPosition(Position) : null;

		/// <summary>
		/// Throws falls back to InvalidPathValue when it is absent, while Bats below returns null.
		/// </summary>
		[TokenValue("throws")]
		public string Throws => Player?.Throws ?? InvalidPathValue;

		[TokenValue("throws.short")]
		public string ThrowsShort => this.GetShortHand(Player?.Throws);

		[TokenValue("bats")]
		public string Bats => Player?.Bats;

		[TokenValue("bats.short")]
		public string BatsShort => this.GetShortHand(Player?.Bats);

		[TokenObject("scorecard")]
		public ScorecardTokenizer ScorecardTokenizer
		{
			get
			{
				if (Player?.Scorecard != null)
				{
					return new ScorecardTokenizer(Player?.Scorecard);
				}
				return null;
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Takes the first character, so "Right" gives "R"; null or empty input gives
		/// InvalidPathValue.
		/// </summary>
		private string GetShortHand(string hand)
		{
			return !string.IsNullOrEmpty(hand) ? hand.Substring(0, 1) : InvalidPathValue;
		}

		/// <summary>
		/// A null player, or no roster player for its RosterName and RosterId, gives a null team,
		/// which is still passed to TeamTokenizer.
		/// </summary>
		private IRosterTeam GetRosterTeam(Player player)
		{
			if (player == null)
			{
				return null;
			}

			var rosterPlayer = RosterManager.Instance.GetPlayer<BaseballRosterPlayer>(player.RosterName, player.RosterId);
			return rosterPlayer?.Team;
		}
		/// <summary>
		/// Only the Jersey name is changed: with the uniform override setting on, every jersey
		/// becomes "42". Settings are resolved on each such call, and the result still goes through
		/// the base override.
		/// </summary>
		protected override string GetOverride(string name, string value)
		{
			switch (name)
			{
				case "Jersey":
					var settings = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<BaseballSettingsManager>();
					if (settings.EnableJackieRobinsonUniformOverride)
					{
						value = "42";
					}
					break;
			}

			return base.GetOverride(name, value);
		}
		#endregion
	}
}
