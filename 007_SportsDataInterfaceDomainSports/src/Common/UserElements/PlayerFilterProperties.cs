/*
 * Holds the player-filter settings shared by player filter elements: minimum and maximum selected
 * players per away side, home side and in total, plus flags for hiding inactive players, ordering
 * by team and showing jersey and position. Each value is stored as an XML attribute, and each
 * setter raises a change notification only when the value actually changes. PlayerFilterState
 * reads the maximums and flags from an instance of this class. Sync copies every value from
 * another instance through these setters, so only the fields that differ raise notifications.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using SportsDataInterface.Domain.UserElements;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
	 public abstract class PlayerFilterProperties : UserElementProperties
	 {
		/// <summary>
		/// The initial values must stay in step with the DefaultValue attributes below, because
		/// XmlSerializer leaves out an attribute whose value equals its DefaultValue, and reading
		/// it back then keeps the field's initial value.
		/// </summary>
		private int _minimumAwayPlayers = 0;
		private int _maximumAwayPlayers = 1;
		private int _minimumHomePlayers = 0;
		private int _maximumHomePlayers = 1;
		private int _minimumTotalPlayers = 1;
		private int _maximumTotalPlayers = 1;
		private bool _excludeInactivePlayers = false;
		private bool _orderByTeam = false;
		private bool _includePlayerJersey = true;
		private bool _includePlayerPosition = true;

		[XmlAttribute("minimum-away-players"), DefaultValue(0)]
		public int MinimumAwayPlayers
		{
			get => _minimumAwayPlayers;

			set
			{
				if (_minimumAwayPlayers != value)
				{
					_minimumAwayPlayers = value;
					NotifyPropertyChanged("MinimumAwayPlayers");
				}
			}
		}

		/// <summary>
		/// The setters accept any int without a range check, and PlayerFilterState compares
		/// selection counts against this value with a plain greater-than test.
		/// </summary>
		[XmlAttribute("maximum-away-players"), DefaultValue(1)]
		public int MaximumAwayPlayers
		{
			get => _maximumAwayPlayers;

			set
			{
				if (_maximumAwayPlayers != value)
				{
					_maximumAwayPlayers = value;
					NotifyPropertyChanged("MaximumAwayPlayers");
				}
			}
		}

		[XmlAttribute("minimum-home-players"), DefaultValue(0)]
		public int MinimumHomePlayers
		{
			get => _minimumHomePlayers;

			set
			{
				if (_minimumHomePlayers != value)
				{
					_minimumHomePlayers = value;
					NotifyPropertyChanged("MinimumHomePlayers");
				}
			}
		}

		[XmlAttribute("maximum-home-players"), DefaultValue(1)]
		public int MaximumHomePlayers
		{
			get => _maximumHomePlayers;

			set
			{
				if (_maximumHomePlayers != value)
				{
					_maximumHomePlayers = value;
					NotifyPropertyChanged("MaximumHomePlayers");
				}
			}
		}

		[XmlAttribute("minimum-total-players"), DefaultValue(1)]
		public int MinimumTotalPlayers
		{
			get => _minimumTotalPlayers;

			set
			{
				if (_minimumTotalPlayers != value)
				{
					_minimumTotalPlayers = value;
					NotifyPropertyChanged("MinimumTotalPlayers");
				}
			}
		}

		[XmlAttribute("maximum-total-players"), DefaultValue(1)]
		public int MaximumTotalPlayers
		{
			get => _maximumTotalPlayers;

			set
			{
				if (_maximumTotalPlayers != value)
				{
					_maximumTotalPlayers = value;
					NotifyPropertyChanged("MaximumTotalPlayers");
				}
			}
		}

		/// <summary>
		/// When true, PlayerFilterState drops players who are neither currently playing nor have
		/// any playing time before it builds the rosters.
		/// </summary>
		[XmlAttribute("exclude-inactive-players"), DefaultValue(false)]
		public bool ExcludeInactivePlayers
		{
			get => _excludeInactivePlayers;

			set
			{
				if (_excludeInactivePlayers != value)
				{
					_excludeInactivePlayers = value;
					NotifyPropertyChanged("ExcludeInactivePlayers");
				}
			}
		}
	
		/// <summary>
		/// When true, PlayerFilterState sorts the selected players by team, with away players
		/// first, then players on neither team, then home players.
		/// </summary>
		[XmlAttribute("order-by-team"), DefaultValue(false)]
		public bool OrderByTeam
		{
			get => _orderByTeam;
		
			set
			{
				if (_orderByTeam != value)
				{
					_orderByTeam = value;
					NotifyPropertyChanged("OrderByTeam");
				}
			}
		}

		[XmlAttribute("include-player-jersey"), DefaultValue(true)]
		public bool IncludePlayerJersey
		{
			get => _includePlayerJersey;
		
			set
			{
				if (_includePlayerJersey != value)
				{
					_includePlayerJersey = value;
					NotifyPropertyChanged("IncludePlayerJersey");
				}
			}
		}

		[XmlAttribute("include-player-position"), DefaultValue(true)]
		public bool IncludePlayerPosition
		{
			get => _includePlayerPosition;
		
			set
			{
				if (_includePlayerPosition != value)
				{
					_includePlayerPosition = value;
					NotifyPropertyChanged("IncludePlayerPosition");
				}
			}
		}

		/// <summary>
		/// The base class syncs first. The player fields are copied only when the source is also a
		/// PlayerFilterProperties; otherwise they keep their current values.
		/// </summary>
		public override void Sync(UserElementProperties properties)
		{
			base.Sync(properties);

			if (properties is PlayerFilterProperties player)
			{
				this.MinimumAwayPlayers = player.MinimumAwayPlayers;
				this.MaximumAwayPlayers = player.MaximumAwayPlayers;

				this.MinimumHomePlayers = player.MinimumHomePlayers;
				this.MaximumHomePlayers = player.MaximumHomePlayers;

				this.MinimumTotalPlayers = player.MinimumTotalPlayers;
				this.MaximumTotalPlayers = player.MaximumTotalPlayers;

				this.ExcludeInactivePlayers = player.ExcludeInactivePlayers;

				this.OrderByTeam = player.OrderByTeam;

				this.IncludePlayerJersey = player.IncludePlayerJersey;
				this.IncludePlayerPosition = player.IncludePlayerPosition;
			}
		}
	}
}
