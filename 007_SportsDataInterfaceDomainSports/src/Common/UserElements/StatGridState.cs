/*
 * Holds the selection and stat state for a grid that compares an away team and a home team and
 * their players. A subclass supplies the rosters through SyncTeams and the stat text through
 * GetStatValue. This class filters and sorts the rosters, keeps earlier selections that still
 * exist, and enforces the configured limits on away, home and total players and on categories.
 * Every public mutator ends in OnUpdated, which rebuilds the tables for the selected teams and
 * players and then raises notifications; OnUpdated runs outside _lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Utilities;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
  public abstract class StatGridState : UserElementState, IStatFilterState, IPlayerFilterState, ITeamFilterState, 
    IStatFilterSource, IUserElementDataSource
  {
    public event EventHandler StatFilterSourceObjectsChanged;
    /// <summary>
    /// Builds a new list on each read, taken under the lock: selected teams first, then selected
    /// players.
    /// </summary>
    public IEnumerable<object> StatFilterSourceObjects 
    { get { lock (_lock) {
        List<object> value = new List<object>();

        foreach (ITeam team in _selectedTeams)
          value.Add(team);

        foreach (IPlayer player in _selectedPlayers)
          value.Add(player);

        return value;
    } } }

    protected abstract string GetStatValue(object sourceObject, StatFilterSplit split, 
      StatFilterCategory category);

    /// <summary>
    /// _properties is null when the element's properties are not StatGridProperties; in that case
    /// ValidateProperties skips all of its work.
    /// </summary>
    public StatGridState(IPageService pageService, UserElement userElement) : base(pageService, userElement) 
    { _properties = UserElement.Properties as StatGridProperties; }

    /// <summary>
    /// Selected IDs are captured before the lists are cleared, and players are matched again by Id,
    /// because the new rosters may hold different instances. For example, if "a" and "b" were
    /// selected and only "b" is in the new rosters, the selection becomes just "b".
    /// </summary>
    protected virtual void SyncTeams(ITeam awayTeam, IEnumerable<IPlayer> awayPlayers, ITeam homeTeam, IEnumerable<IPlayer> homePlayers)
    { lock (_lock) {
      _awayTeam = awayTeam;
      _homeTeam = homeTeam;
      List<string> selectedPlayerIDs = _selectedPlayers.Select(x => x.Id).ToList();
      List<string> orderedPlayerIDs = _selectedPlayersOrder.Select(x => x.Id).ToList();

      _selectedPlayers.Clear();
      _awayPlayers.Clear();
      _homePlayers.Clear();

      _awayPlayers = (awayPlayers ?? Enumerable.Empty<IPlayer>()).ToList();
      _homePlayers = (homePlayers ?? Enumerable.Empty<IPlayer>()).ToList();

      // This drops players who are neither currently playing nor have any playing time.
      if (_properties.ExcludeInactivePlayers) {
        _awayPlayers.RemoveAll(x => !x.IsCurrentlyPlaying && !x.HasPlayingTime);
        _homePlayers.RemoveAll(x => !x.IsCurrentlyPlaying && !x.HasPlayingTime);
      }

      _awayPlayers.Sort(PlayerSort);
      _homePlayers.Sort(PlayerSort);

      IEnumerable<IPlayer> players = _awayPlayers.Concat(_homePlayers);

      foreach (string id in selectedPlayerIDs) {
        IPlayer player = players.FirstOrDefault(x => x.Id == id);

        if (player != null)
          _selectedPlayers.Add(player);
      }

      // The insertion order is rebuilt only from players that survived the reselection above, so
      // both lists keep the same members.
      _selectedPlayersOrder.Clear();

      foreach (string id in orderedPlayerIDs) {
        IPlayer player = _selectedPlayers.FirstOrDefault(x => x.Id == id);

        if (player != null)
          _selectedPlayersOrder.Add(player);
      }

      FillStats();
      ValidateTeams();
    } OnUpdated(); }

    /// <summary>
    /// Returns one string per enabled category in _categories, not per selected category, all for
    /// the current split.
    /// </summary>
    private List<string> GetStats(object sourceObject) {
      List<string> value = new List<string>();

      foreach (var item in _categories)
        value.Add(GetStatValue(sourceObject, _selectedSplit, item));

      return value;
    }
    private List<List<string>> GetStats(IEnumerable<object> sourceObjects) {
      List<List<string>> value = new List<List<string>>();

      foreach (object obj in sourceObjects)
        value.Add(GetStats(obj));

      return value;
    }

    /// <summary>
    /// The previous choice is remembered only when exactly one team was selected. If either team is
    /// missing, _teams and _selectedTeams both stay empty. In Selectable mode the previous team is
    /// kept if its Id is still one of the two teams; otherwise the away team is chosen. For
    /// example, two teams selected under Comparison gives a null Id, so switching to Selectable
    /// picks the away team.
    /// </summary>
    private void ValidateTeams() { lock (_lock) {
      string selectedTeamId = _selectedTeams.Count == 1 ? _selectedTeams[0].Id : null;

      _teams.Clear();
      _selectedTeams.Clear();

      if (_awayTeam == null || _homeTeam == null)
        return;

      _teams.Add(_awayTeam);
      _teams.Add(_homeTeam);

      switch (_properties.TeamMode) {
      case TeamStatGridMode.NotSelectable :
        break;
      case TeamStatGridMode.Comparison :
        _selectedTeams.Add(_awayTeam);
        _selectedTeams.Add(_homeTeam);
        break;
      case TeamStatGridMode.Selectable :
        if (!string.IsNullOrEmpty(selectedTeamId) && _teams.Any(x => x.Id == selectedTeamId))
          _selectedTeams.Add(_teams.FirstOrDefault(x => x.Id == selectedTeamId));
        else
          _selectedTeams.Add(_teams[0]);
        break;
      }
    } }

    /// <summary>
    /// When any limit is exceeded, the whole selection is cleared rather than trimmed, and
    /// ClearSelectedPlayers raises an update.
    /// </summary>
    private void ValidatePlayers() { lock (_lock) {
      int awayPlayersCount = _awayPlayers.Where(x => _selectedPlayers.Contains(x)).Count();
      int homePlayersCount = _homePlayers.Where(x => _selectedPlayers.Contains(x)).Count();
      bool clear = awayPlayersCount > _properties.MaximumAwayPlayers ||
        homePlayersCount > _properties.MaximumHomePlayers ||
        _selectedPlayers.Count > _properties.MaximumTotalPlayers;

      if (clear)
        ClearSelectedPlayers();
    } }

    /// <summary>
    /// Categories and splits are rebuilt in the order of the enabled IDs, and IDs with no match
    /// among the available ones are dropped. The selected categories are emptied, and the split
    /// resets to the first enabled split, or null when there are none.
    /// </summary>
    private void ValidateStats() { lock (_lock) {
      _categories.Clear();
      _splits.Clear();
      _selectedCategories.Clear();
      _selectedSplit = null;

      var properties = UserElement?.Properties as StatGridProperties;

      if (properties != null) {
        var categories = properties.EnabledCategories.
          Select(id => properties.AvailableCategories.FirstOrDefault(category => category.Id == id)).
          Where(x => x != null).
          ToList();

        foreach (var item in categories)
          _categories.Add(item);

        var splits = properties.EnabledSplits.
          Select(id => properties.AvailableSplits.FirstOrDefault(split => split.Id == id)).
          Where(x => x != null).
          ToList();

        foreach (var item in splits)
          _splits.Add(item);

        _selectedSplit = _splits.FirstOrDefault();
      }
    } }

    /// <summary>
    /// A null team is passed unchanged to GetStatValue for each category.
    /// </summary>
    private void FillStats() {
      _awayTeamStats = GetStats(_awayTeam);
      _homeTeamStats = GetStats(_homeTeam);
      _awayPlayerStats = GetStats(_awayPlayers);
      _homePlayerStats = GetStats(_homePlayers);
    }

    public override void ValidateProperties() 
    { base.ValidateProperties(); if (_properties != null) { lock (_lock) { 
      // SyncDataService runs first. ValidateStats then resets categories and split, so FillStats
      // must come last to rebuild the stats against the new categories.
      SyncDataService();

      ValidatePlayers();
      ValidateTeams();
      ValidateStats();
      FillStats();
    } } OnUpdated(); }

    public void ClearSelectedPlayers() { lock (_lock) {
      _selectedPlayers.Clear();
      _selectedPlayersOrder.Clear();
    } OnUpdated(); }

    private void RemoveSelectedPlayer(IPlayer player) {
      _selectedPlayers.Remove(player);
      _selectedPlayersOrder.Remove(player);
    }

    /// <summary>
    /// Selecting a player who is already selected removes them. Otherwise the new player is added,
    /// and the loop evicts the oldest selection from whichever group is over its limit, checking
    /// away, then home, then the total, until all limits hold. For example, with MaximumAwayPlayers
    /// of 2 and away picks A1 then A2, selecting A3 removes A1.
    /// </summary>
    public void SelectPlayer(IPlayer player) { lock (_lock) {
      if (_selectedPlayers.Contains(player)) {
        _selectedPlayers.Remove(player);
        _selectedPlayersOrder.Remove(player);
      }
      else {
        _selectedPlayers.Add(player);
        _selectedPlayersOrder.Add(player);

        while (true) {
          // These queries are lazy, so each pass of the loop recounts them after the previous
          // removal.
          var awaySelected = _selectedPlayersOrder.Where(x => _awayPlayers.Contains(x));
          var homeSelected = _selectedPlayersOrder.Where(x => _homePlayers.Contains(x));

          // find oldest ones and remove them
          if (awaySelected.Count() > _properties.MaximumAwayPlayers)
            RemoveSelectedPlayer(awaySelected.First());
          else if (homeSelected.Count() > _properties.MaximumHomePlayers)
            RemoveSelectedPlayer(homeSelected.First());
          else if (_selectedPlayers.Count > _properties.MaximumTotalPlayers) {
            // The first entry in the insertion order is the oldest selection overall.
            RemoveSelectedPlayer(_selectedPlayersOrder[0]);
          }
          else {
            break;
          }
        }

        // Sorting runs only after trimming; the trimming loop reads insertion order from
        // _selectedPlayersOrder.
        _selectedPlayers.Sort(SelectedPlayerSort);
      }
    } OnUpdated(); }

    /// <summary>
    /// Outside Selectable mode this returns before taking the lock and raises no update. The team
    /// is not checked against _teams.
    /// </summary>
    public void SelectTeam(ITeam team) { if (_properties.TeamMode != TeamStatGridMode.Selectable) return; lock (_lock) {
      _selectedTeams.Clear();
      _selectedTeams.Add(team); 
    } OnUpdated(); }

    public void ClearSelectedCategories() { lock (_lock) {
      _selectedCategories.Clear();
    } OnUpdated(); }

    /// <summary>
    /// Works as a toggle. On an add, the oldest entries are dropped while the count exceeds
    /// MaximumCategories. For example, a limit of 3 turns [A,B,C] plus D into [B,C,D].
    /// </summary>
    public void SelectCategory(StatFilterCategory category) { lock (_lock) {
      if (_selectedCategories.Contains(category)) {
        _selectedCategories.Remove(category);
      }
      else {
        _selectedCategories.Add(category);

        while (true) {
          if (_selectedCategories.Count > _properties.MaximumCategories) {
            _selectedCategories.RemoveAt(0);
          }
          else {
            break;
          }
        }
      }
    } OnUpdated(); }

    public void SelectSplit(StatFilterSplit split) { lock (_lock) {
      _selectedSplit = split;
      // this gets used upon filling the stats
      FillStats();
    } OnUpdated(); }

    /// <summary>
    /// All three filter interfaces get the same Data snapshot.
    /// </summary>
    IStatFilterData IStatFilterState.GetData() { return GetData(); }

    IPlayerFilterData IPlayerFilterState.GetData() { return GetData(); }

    ITeamFilterData ITeamFilterState.GetData() { return GetData(); }

    /// <summary>
    /// The outer lists are copied under the lock. The inner per-player stat lists are still the
    /// same List&lt;string&gt; objects this state holds.
    /// </summary>
    public virtual Data GetData() 
    { lock (_lock) { 
      Data value = new Data() {
        AwayTeam = _awayTeam, HomeTeam = _homeTeam,
        Teams = _teams.ToList(),
        AwayPlayers = _awayPlayers.ToList(),
        AwayPlayerStats = _awayPlayerStats.ToList(), AwayTeamStats = _awayTeamStats.ToList(),
        HomePlayers = _homePlayers.ToList(),
        HomePlayerStats = _homePlayerStats.ToList(), HomeTeamStats = _homeTeamStats.ToList(),
        SelectedTeams = _selectedTeams.ToList(),
        SelectedPlayers = _selectedPlayers.ToList(), 
        SelectedSplit = _selectedSplit,
        Categories = _categories.ToList(),
        SelectedCategories = _selectedCategories.ToList(),
        Splits = _splits.ToList()
      };

      return value;
    } }

    IEnumerable<DataTable> IUserElementDataSource.GetDataTables() { return GetDataTables(); }

    /// <summary>
    /// This uses a separate lock on _dataTables, so readers do not wait on _lock.
    /// </summary>
    public virtual List<StatFilterDataTable> GetDataTables() 
    { lock (_dataTables) { return _dataTables.ToList(); } }

    // specialized
    private int SelectedPlayerSort(IPlayer p1, IPlayer p2) { 
      if (_properties.OrderByTeam) {
        int p1Order = (_awayPlayers.Contains(p1) ? -1 : 0) + (_homePlayers.Contains(p1) ? 1 : 0);
        int p2Order = (_awayPlayers.Contains(p2) ? -1 : 0) + (_homePlayers.Contains(p2) ? 1 : 0);

        return p1Order.CompareTo(p2Order);
      }
      else
        return _selectedPlayers.IndexOf(p1) - _selectedPlayers.IndexOf(p2);
    }

    /// <summary>
    /// The table type and first column come from the first object; an empty source gives a table
    /// with no columns. Each selected category adds a column keyed stat1, stat2 and so on. For
    /// example, two selected categories give the columns Player, stat1 and stat2.
    /// </summary>
    private StatFilterDataTable CreateDataTable(IEnumerable<object> sourceObjects) 
    { 
      StatFilterDataTable value = new StatFilterDataTable(UserElement);
      object firstObject = sourceObjects.FirstOrDefault();

      if (firstObject == null) 
        return value;

      if (firstObject is IPlayer) {
        value.Type = StatFilterDataTableType.Player;
        value.Columns.Add(new StatFilterDataColumn("Player", "player"));
      }
      else if (firstObject is ITeam) {
        value.Type = StatFilterDataTableType.Team;
        value.Columns.Add(new StatFilterDataColumn("Team", "team"));
      }
      else
        throw new InvalidOperationException("Unknown stat filter source object");

      int statIndex = 1;
    
      foreach (var item in _selectedCategories) 
        value.Columns.Add(new StatFilterDataColumn(item.Label, $"stat{statIndex++}"));

      foreach (var sourceObject in sourceObjects) {
        List<string> fields = new List<string>();
        IPlayer player = sourceObject as IPlayer;

        if (player != null) 
          fields.Add(player.Metadata.FullName);
        else {
          ITeam team = sourceObject as ITeam;

          if (team != null)
            fields.Add(team.Metadata.Name);
        }

        foreach (var item in _selectedCategories) 
          fields.Add(GetStatValue(sourceObject, _selectedSplit, item));

        // A row is skipped only when it has no fields, which happens when the object is neither a
        // player nor a team and no categories are selected.
        if (fields.Count > 0) 
          value.Rows.Add(fields.ToArray());
      }

      return value;
    }

    /// <summary>
    /// Currently playing players come first, then players with playing time, then the rest by
    /// jersey number. Comparing y to x puts true before false.
    /// </summary>
    protected virtual int PlayerSort(IPlayer x, IPlayer y) 
    { 
      if (x.IsCurrentlyPlaying != y.IsCurrentlyPlaying) 
        return y.IsCurrentlyPlaying.CompareTo(x.IsCurrentlyPlaying);
      else if (x.HasPlayingTime != y.HasPlayingTime) 
        return y.HasPlayingTime.CompareTo(x.HasPlayingTime);
      else 
        return SportUtils.PlayerJerseyNumberCompare(x, y);
    }

    protected virtual void UpdateDataTables() 
    { 
      // The tables are built under _lock and swapped in under the _dataTables lock. The event is
      // then raised outside both locks.
      List<StatFilterDataTable> value = new List<StatFilterDataTable>();

      lock (_lock) {
        if (_selectedTeams.Count > 0)
          value.Add(CreateDataTable(_selectedTeams));

        if (_selectedPlayers.Count > 0)
          value.Add(CreateDataTable(_selectedPlayers));
      }

      lock (_dataTables) {
        _dataTables.Clear();
        _dataTables.AddRange(value);
      }

      OnDataTablesUpdated();
    }

    public event EventHandler DataTablesUpdated;

    protected virtual void OnDataTablesUpdated() 
    { DataTablesUpdated?.Invoke(this, EventArgs.Empty); }

    protected override void OnUpdated() 
    { UpdateDataTables(); 
      base.OnUpdated(); 
      StatFilterSourceObjectsChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    /// ValidateProperties calls this while holding _lock.
    /// </summary>
    protected abstract void SyncDataService();

    // let's do one class only for all this
    public class Data : IStatFilterData, IPlayerFilterData, ITeamFilterData {
      public ITeam AwayTeam { get; set; }
      public ITeam HomeTeam { get; set; }
      public List<ITeam> Teams { get; set; }
      public List<ITeam> SelectedTeams { get; set; }
      public List<IPlayer> AwayPlayers { get; set; }
      public List<string> AwayTeamStats { get; set; }
      public List<List<string>> AwayPlayerStats { get; set; }
      public List<IPlayer> HomePlayers { get; set; }
      public List<string> HomeTeamStats { get; set; }
      public List<List<string>> HomePlayerStats { get; set; }
      public List<IPlayer> SelectedPlayers { get; set; }
      public List<StatFilterSplit> Splits { get; set; }
      public List<StatFilterCategory> Categories { get; set; }
      public List<StatFilterCategory> SelectedCategories { get; set; }
      public StatFilterSplit SelectedSplit { get; set; }
    }

    StatGridProperties _properties;
    readonly object _lock = new object();
    readonly List<StatFilterDataTable> _dataTables = new List<StatFilterDataTable>();

    // these are synced from a parent state, which should be subservient to this class
    ITeam _awayTeam = null, _homeTeam = null;
    readonly List<ITeam> _teams = new List<ITeam>();
    readonly List<ITeam> _selectedTeams = new List<ITeam>();
    List<IPlayer> _awayPlayers = new List<IPlayer>();
    List<string> _awayTeamStats = new List<string>();
    List<List<string>> _awayPlayerStats = new List<List<string>>();
    List<IPlayer> _homePlayers = new List<IPlayer>();
    List<string> _homeTeamStats = new List<string>();
    List<List<string>> _homePlayerStats = new List<List<string>>();
    /// <summary>
    /// This list may be re-sorted for display by SelectedPlayerSort.
    /// </summary>
    readonly List<IPlayer> _selectedPlayers = new List<IPlayer>();
    /// <summary>
    /// Holds the same players as _selectedPlayers, in selection order; it decides which player is
    /// evicted first.
    /// </summary>
    readonly List<IPlayer> _selectedPlayersOrder = new List<IPlayer>();
    StatFilterSplit _selectedSplit = null;
    readonly List<StatFilterCategory> _categories = new List<StatFilterCategory>();
    /// <summary>
    /// These are the categories shown as table columns, oldest first; they are a separate list from
    /// _categories.
    /// </summary>
    readonly List<StatFilterCategory> _selectedCategories = new List<StatFilterCategory>();
    readonly List<StatFilterSplit> _splits = new List<StatFilterSplit>();
  }
}
