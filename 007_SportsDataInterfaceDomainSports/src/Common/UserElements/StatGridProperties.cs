/*
 * Holds the settings of a stat grid element. It has the same category and split catalog, enabled
 * ids, category limits and stat-line format as StatFilterProperties. It adds limits on how many
 * away, home and total players may be chosen and a cap on visible players. It also has flags for
 * inactive players, team ordering, jersey and position, and selection modes for teams and players.
 * Setters notify only on a real change, and Sync copies every setting from another
 * StatGridProperties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.UserElements;
using TVGraphics.Tokens;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    public abstract class StatGridProperties : UserElementProperties, IStatFilterProperties
    {
        /// <summary>
        /// This catalog is filled only through the protected Add methods and is read through
        /// AvailableCategories.
        /// </summary>
        private List<StatFilterCategory> _availableCategories =
            new List<StatFilterCategory>();
        public IEnumerable<StatFilterCategory> AvailableCategories =>
            _availableCategories;

        private List<StatFilterSplit> _availableSplits =
            new List<StatFilterSplit>();
        public IEnumerable<StatFilterSplit> AvailableSplits =>
            _availableSplits;

        /// <summary>
        /// A duplicate id throws InvalidOperationException and leaves the list unchanged. Otherwise
        /// Order is the count before the add, so the first category gets 0 and the second gets 1.
        /// </summary>
        protected virtual void AddCategory(StatCategoryItem item)
        {
            if (_availableCategories.Any(x => x.Id == item.Id))
                throw new InvalidOperationException(
                    $"Category {item.Caption} ({ item.Tag}) cannot be added: " +
                    $"another category with the same id { item.Id} already exists");

            _availableCategories.Add(new StatFilterCategory(item)
            {
                Order = _availableCategories.Count
            });
        }

        /// <summary>
        /// This overload uses the same check and numbering. For example, ids x, y and then x give x
        /// with Order 0, y with Order 1, and then an exception.
        /// </summary>
        protected virtual void AddCategory(
            string id, string label, string name)
        {
            if (_availableCategories.Any(x => x.Id == id))
                throw new InvalidOperationException(
                    $"Category { label} ({name}) cannot be added: " +
                    $"another category with the same id {id} already exists");

            _availableCategories.Add(new StatFilterCategory(id, label, name)
            {
                Order = _availableCategories.Count
            });
        }

        /// <summary>
        /// Splits are appended without a duplicate check and keep the default Order of 0.
        /// </summary>
        protected virtual void AddSplit(
            string id, string label, string name) =>
                _availableSplits.Add(new StatFilterSplit(id, label, name));

        /// <summary>
        /// These hold ids that refer to entries in the Available catalogs; they are not the entries
        /// themselves.
        /// </summary>
        public ObservableCollection<string> EnabledCategories { get; } =
            new ObservableCollection<string>();
        public ObservableCollection<string> EnabledSplits { get; } =
            new ObservableCollection<string>();


        /// <summary>
        /// The per-side limits default to a range of 0 to 1, while the total limits default to 1 to
        /// 1. This class only stores these values and copies them in Sync.
        /// </summary>
        private int _minimumAwayPlayers = 0;
        /// <summary>
        /// DefaultValue matches the field initializer, and XmlSerializer omits the attribute when
        /// the value equals it, so settings left at their default are not written.
        /// </summary>
        [XmlAttribute("minimum-away-players")]
        [DefaultValue(0)]
        public int MinimumAwayPlayers
        {
            get { return _minimumAwayPlayers; }
            set
            {
                if (_minimumAwayPlayers != value)
                {
                    _minimumAwayPlayers = value;
                    NotifyPropertyChanged(nameof(MinimumAwayPlayers));
                }
            }
        }

        private int _maximumAwayPlayers = 1;
        [XmlAttribute("maximum-away-players")]
        [DefaultValue(1)]
        public int MaximumAwayPlayers
        {
            get { return _maximumAwayPlayers; }
            set
            {
                if (_maximumAwayPlayers != value)
                {
                    _maximumAwayPlayers = value;
                    NotifyPropertyChanged(nameof(MaximumAwayPlayers));
                }
            }
        }

        private int _minimumHomePlayers = 0;
        [XmlAttribute("minimum-home-players")]
        [DefaultValue(0)]
        public int MinimumHomePlayers
        {
            get { return _minimumHomePlayers; }
            set
            {
                if (_minimumHomePlayers != value)
                {
                    _minimumHomePlayers = value;
                    NotifyPropertyChanged(nameof(MinimumHomePlayers));
                }
            }
        }

        private int _maximumHomePlayers = 1;
        [XmlAttribute("maximum-home-players")]
        [DefaultValue(1)]
        public int MaximumHomePlayers
        {
            get { return _maximumHomePlayers; }
            set
            {
                if (_maximumHomePlayers != value)
                {
                    _maximumHomePlayers = value;
                    NotifyPropertyChanged(nameof(MaximumHomePlayers));
                }
            }
        }

        /// <summary>
        /// The total limits default to exactly one player, with a minimum of 1 and a maximum of 1.
        /// </summary>
        private int _minimumTotalPlayers = 1;
        [XmlAttribute("minimum-total-players")]
        [DefaultValue(1)]
        public int MinimumTotalPlayers
        {
            get { return _minimumTotalPlayers; }
            set
            {
                if (_minimumTotalPlayers != value)
                {
                    _minimumTotalPlayers = value;
                    NotifyPropertyChanged(nameof(MinimumTotalPlayers));
                }
            }
        }

        private int _maximumTotalPlayers = 1;
        [XmlAttribute("maximum-total-players")]
        [DefaultValue(1)]
        public int MaximumTotalPlayers
        {
            get { return _maximumTotalPlayers; }
            set
            {
                if (_maximumTotalPlayers != value)
                {
                    _maximumTotalPlayers = value;
                    NotifyPropertyChanged(nameof(MaximumTotalPlayers));
                }
            }
        }

        /// <summary>
        /// This cap is separate from the selection limits. Its default of 8 is larger than the
        /// default maximum total of 1.
        /// </summary>
        private int _maximumVisiblePlayers = 8;
        [XmlAttribute("maximum-visible-players")]
        [DefaultValue(8)]
        public int MaximumVisiblePlayers
        {
            get { return _maximumVisiblePlayers; }
            set
            {
                if (_maximumVisiblePlayers != value)
                {
                    _maximumVisiblePlayers = value;
                    NotifyPropertyChanged(nameof(MaximumVisiblePlayers));
                }
            }
        }

        /// <summary>
        /// The flags use the same compare-then-notify setter. The two include flags default to
        /// true, and this flag and OrderByTeam default to false.
        /// </summary>
        private bool _excludeInactivePlayers = false;
        [XmlAttribute("exclude-inactive-players")]
        [DefaultValue(false)]
        public bool ExcludeInactivePlayers
        {
            get { return _excludeInactivePlayers; }
            set
            {
                if (_excludeInactivePlayers != value)
                {
                    _excludeInactivePlayers = value;
                    NotifyPropertyChanged(nameof(ExcludeInactivePlayers));
                }
            }
        }

        private bool _orderByTeam = false;
        [XmlAttribute("order-by-team")]
        [DefaultValue(false)]
        public bool OrderByTeam
        {
            get { return _orderByTeam; }
            set
            {
                if (_orderByTeam != value)
                {
                    _orderByTeam = value;
                    NotifyPropertyChanged(nameof(OrderByTeam));
                }
            }
        }

        private bool _includePlayerJersey = true;
        [XmlAttribute("include-player-jersey")]
        [DefaultValue(true)]
        public bool IncludePlayerJersey
        {
            get { return _includePlayerJersey; }
            set
            {
                if (_includePlayerJersey != value)
                {
                    _includePlayerJersey = value;
                    NotifyPropertyChanged(nameof(IncludePlayerJersey));
                }
            }
        }

        private bool _includePlayerPosition = true;
        [XmlAttribute("include-player-position")]
        [DefaultValue(true)]
        public bool IncludePlayerPosition
        {
            get { return _includePlayerPosition; }
            set
            {
                if (_includePlayerPosition != value)
                {
                    _includePlayerPosition = value;
                    NotifyPropertyChanged(nameof(IncludePlayerPosition));
                }
            }
        }

        /// <summary>
        /// The modes default to NotSelectable for teams and Selectable for players. The
        /// DefaultValue attributes repeat these initializers, so XmlSerializer omits the modes when
        /// they are at their defaults.
        /// </summary>
        private TeamStatGridMode _teamMode = TeamStatGridMode.NotSelectable;
        [XmlAttribute("team-mode")]
        [DefaultValue(TeamStatGridMode.NotSelectable)]
        public TeamStatGridMode TeamMode
        {
            get { return _teamMode; }
            set
            {
                if (_teamMode != value)
                {
                    _teamMode = value;
                    NotifyPropertyChanged(nameof(TeamMode));
                }
            }
        }

        private PlayerStatGridMode _playerMode =
            PlayerStatGridMode.Selectable;
        [XmlAttribute("player-mode")]
        [DefaultValue(PlayerStatGridMode.Selectable)]
        public PlayerStatGridMode PlayerMode
        {
            get { return _playerMode; }
            set
            {
                if (_playerMode != value)
                {
                    _playerMode = value;
                    NotifyPropertyChanged(nameof(PlayerMode));
                }
            }
        }

        /// <summary>
        /// The category limits and stat-line settings match StatFilterProperties field for field,
        /// with the same defaults and XML attribute names.
        /// </summary>
        private int _minimumCategories = 1;
        [XmlAttribute("minimum-categories")]
        [DefaultValue(1)]
        public int MinimumCategories
        {
            get { return _minimumCategories; }
            set
            {
                if (_minimumCategories != value)
                {
                    _minimumCategories = value;
                    NotifyPropertyChanged(nameof(MinimumCategories));
                }
            }
        }

        private int _maximumCategories = 1;
        [XmlAttribute("maximum-categories")]
        [DefaultValue(1)]
        public int MaximumCategories
        {
            get { return _maximumCategories; }
            set
            {
                if (_maximumCategories != value)
                {
                    _maximumCategories = value;
                    NotifyPropertyChanged(nameof(MaximumCategories));
                }
            }
        }

        private string _statLineFormat = "{stat} {label}";
        [XmlAttribute("stat-line-format")]
        [DefaultValue("{stat} {label}")]
        public string StatLineFormat
        {
            get { return _statLineFormat; }
            set
            {
                if (_statLineFormat != value)
                {
                    _statLineFormat = value;
                    NotifyPropertyChanged(nameof(StatLineFormat));
                }
            }
        }

        private string _statLineSeparator = ", ";
        [XmlAttribute("stat-line-separator")]
        [DefaultValue(", ")]
        public string StatLineSeparator
        {
            get { return _statLineSeparator; }
            set
            {
                if (_statLineSeparator != value)
                {
                    _statLineSeparator = value;
                    NotifyPropertyChanged(nameof(StatLineSeparator));
                }
            }
        }

        /// <summary>
        /// Runs base.Sync first, then copies settings only when the source is also a
        /// StatGridProperties; any other source gets only the base sync. Each assignment goes
        /// through its setter, so only values that differ raise notifications, in the order
        /// written. The enabled ids are cleared and refilled in place, so their listeners see a
        /// reset and then one add per id, even when the content is unchanged.
        /// </summary>
        public override void Sync(UserElementProperties properties)
        {
            base.Sync(properties);

            if (properties is StatGridProperties p)
            {
                TeamMode = p.TeamMode;
                PlayerMode = p.PlayerMode;

                // The limits are copied one at a time. If the source has an away minimum of 2 and
                // maximum of 3 and this instance has 0 and 1, handlers that run after this line
                // see a minimum of 2 with a maximum of 1 until the next assignment.
                MinimumAwayPlayers = p.MinimumAwayPlayers;
                MaximumAwayPlayers = p.MaximumAwayPlayers;
                MinimumHomePlayers = p.MinimumHomePlayers;
                MaximumHomePlayers = p.MaximumHomePlayers;
                MinimumTotalPlayers = p.MinimumTotalPlayers;
                MaximumTotalPlayers = p.MaximumTotalPlayers;
                MaximumVisiblePlayers = p.MaximumVisiblePlayers;

                ExcludeInactivePlayers = p.ExcludeInactivePlayers;

                OrderByTeam = p.OrderByTeam;
                IncludePlayerJersey = p.IncludePlayerJersey;
                IncludePlayerPosition = p.IncludePlayerPosition;

                MinimumCategories = p.MinimumCategories;
                MaximumCategories = p.MaximumCategories;
                StatLineFormat = p.StatLineFormat;
                StatLineSeparator = p.StatLineSeparator;

                EnabledCategories.Clear();
                foreach (var category in p.EnabledCategories)
                    EnabledCategories.Add(category);

                EnabledSplits.Clear();
                foreach (var split in p.EnabledSplits)
                    EnabledSplits.Add(split);
            }
        }
    }
}
