/*
 * Keeps the runtime selection of a stat filter element and builds DataTables from the objects of
 * sibling source elements. A source is another element in the same container, with the same
 * ServiceId, whose state implements IStatFilterSource. Tables are rebuilt whenever a source
 * reports a change, the container changes, or the selection changes. Every such path ends in
 * UpdateDataTables, which raises DataTablesUpdated. Selection state is guarded by _lock, and the
 * published table list is guarded by its own lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Domain.PageServices;
using Newtonsoft.Json.Linq;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    public abstract class StatFilterState : UserElementState,
        IStatFilterState, IUserElementDataSource
    {
        /// <summary>
        /// Supplies the cell text for one source object under one split and one category. The split
        /// passed is the current selection, which is null when no enabled split resolves.
        /// </summary>
        protected abstract string GetStatValue(
            object sourceObject,
            StatFilterSplit split,
            StatFilterCategory category);

        /// <summary>
        /// Guards the source list and the selection fields. _dataTables is locked separately, on
        /// itself.
        /// </summary>
        object _lock = new object();
        List<StatFilterDataTable> _dataTables =
            new List<StatFilterDataTable>();

        List<IStatFilterSource> _statFilterSources =
            new List<IStatFilterSource>();

        StatFilterProperties _properties;

        StatFilterSplit _selectedSplit = null;

        List<StatFilterCategory> _categories =
            new List<StatFilterCategory>();

        List<StatFilterCategory> _selectedCategories =
            new List<StatFilterCategory>();

        List<StatFilterSplit> _splits =
            new List<StatFilterSplit>();

        protected StatFilterState(
            IPageService pageService,
            Domain.Projects.UserElement userElement)
                : base(pageService, userElement)
        {
            // Sources are connected before _properties is read; source discovery uses only the
            // container and ServiceId.
            ConnectSources();

            _properties = UserElement?.Properties as StatFilterProperties;

            // Any add or remove in the container reconnects the sources and rebuilds the tables,
            // so a new sibling source is picked up without revalidating.
            UserElement.Container.CollectionChanged +=
                Container_CollectionChanged;
        }

        void Container_CollectionChanged(
            object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ConnectSources();
            UpdateDataTables();
        }

        public event EventHandler DataTablesUpdated;

        /// <summary>
        /// The new tables are built into a local list under _lock. The published list's contents
        /// are then swapped under the _dataTables lock. As a result GetDataTables sees either the
        /// old set or the new one, never a half-filled list. The event is raised after both locks
        /// are released.
        /// </summary>
        protected virtual void UpdateDataTables()
        {
            List<StatFilterDataTable> dataTables =
                new List<StatFilterDataTable>();

            lock (_lock)
            {
                dataTables.AddRange(
                    _statFilterSources.SelectMany(x => CreateDataTables(x)));
            }

            lock (_dataTables)
            {
                _dataTables.Clear();
                _dataTables.AddRange(dataTables);
            }

            OnDataTablesUpdated();
        }

        protected override void OnUpdated()
        {
            UpdateDataTables();
            base.OnUpdated();
        }

        protected virtual void OnDataTablesUpdated()
        {
            DataTablesUpdated?.Invoke(this, EventArgs.Empty);
        }

        void StatFilterSource_StatFilterSourceObjectsChanged(
            object sender, EventArgs e) => UpdateDataTables();

        /// <summary>
        /// Unsubscribing from the old sources first keeps a source that is still present from
        /// ending up with two handlers after it is added again.
        /// </summary>
        void ConnectSources()
        {
            foreach (var source in _statFilterSources)
                source.StatFilterSourceObjectsChanged -=
                    StatFilterSource_StatFilterSourceObjectsChanged;

            _statFilterSources.Clear();
            // This cast cannot fail, because GetSources yields only elements whose State is an
            // IStatFilterSource.
            _statFilterSources.AddRange(
                GetSources().Select(x => x.State).Cast<IStatFilterSource>());

            foreach (var source in _statFilterSources)
                source.StatFilterSourceObjectsChanged +=
                    StatFilterSource_StatFilterSourceObjectsChanged;
        }


        /// <summary>
        /// Example: a Player table with two selected categories has a Player/player column, then
        /// columns titled by the category labels and named stat1 and stat2. Each row holds the full
        /// name followed by GetStatValue for each category, in selection order. With no selected
        /// categories, only the name column exists.
        /// </summary>
        StatFilterDataTable CreateDataTable(
            IStatFilterSource source,
            StatFilterDataTableType type,
            IEnumerable<object> sourceObjects)
        {
            var dataTable = new StatFilterDataTable(source.UserElement);

            dataTable.Type = type;

            switch (type)
            {
                case StatFilterDataTableType.Player:
                    dataTable.Columns.Add(
                        new StatFilterDataColumn("Player", "player"));
                    break;

                case StatFilterDataTableType.Team:
                    dataTable.Columns.Add(
                        new StatFilterDataColumn("Team", "team"));
                    break;
            }

            var count = 1;
            foreach (var cat in _selectedCategories)
                dataTable.Columns.Add(new StatFilterDataColumn(
                    cat.Label, $"stat{count++}"));

            foreach (var sourceObject in sourceObjects)
            {
                var values = new List<string>();

                if (sourceObject is IPlayer player)
                {
                    values.Add(player.Metadata.FullName);
                }
                else if (sourceObject is ITeam team)
                {
                    values.Add(team.Metadata.Name);
                }

                foreach (var category in _selectedCategories)
                    values.Add(GetStatValue(
                        sourceObject, _selectedSplit, category));

                // Objects coming from CreateDataTables are all players or all teams, so every row
                // holds at least its name and passes this check.
                if (values.Count > 0)
                    dataTable.Rows.Add(values.ToArray());
            }

            return dataTable;
        }

        /// <summary>
        /// Objects that are neither players nor teams are dropped. The team table, if there are any
        /// teams, comes before the player table, so one source yields zero, one or two tables.
        /// </summary>
        IEnumerable<StatFilterDataTable> CreateDataTables(
            IStatFilterSource source)
        {
            var players = new List<IPlayer>();
            var teams = new List<ITeam>();

            foreach (var sourceObject in source.StatFilterSourceObjects)
            {
                if (sourceObject is IPlayer player)
                {
                    players.Add(player);
                }
                else if (sourceObject is ITeam team)
                {
                    teams.Add(team);
                }
            }

            var dataTables = new List<StatFilterDataTable>();

            if (teams.Count > 0)
                dataTables.Add(CreateDataTable(
                    source, StatFilterDataTableType.Team, teams));

            if (players.Count > 0)
                dataTables.Add(CreateDataTable(
                    source, StatFilterDataTableType.Player, players));

            return dataTables;
        }

        public override void ValidateProperties()
        {
            base.ValidateProperties();

            // Each validation clears the category selection as well as the catalogs. After it, no
            // categories are selected until SelectCategory is called.
            lock (_lock)
            {
                _categories.Clear();
                _splits.Clear();
                _selectedCategories.Clear();

                _selectedSplit = null;

                var properties = UserElement?.Properties
                    as StatFilterProperties;

                if (properties != null)
                {
                    // The order of EnabledCategories is kept, and ids missing from
                    // AvailableCategories are dropped. For example, enabled [pts, foo, reb] with
                    // pts and reb available gives [pts, reb].
                    var categories = properties.EnabledCategories
                        .Select(id => properties.AvailableCategories
                            .FirstOrDefault(category => category.Id == id))
                        .Where(x => x != null).ToList();


                    foreach (var category in categories)
                        _categories.Add(category);

                    var splits = properties.EnabledSplits
                        .Select(id => properties.AvailableSplits
                            .FirstOrDefault(split => split.Id == id))
                        .Where(x => x != null).ToList();

                    foreach (var split in splits)
                        _splits.Add(split);

                    // The first enabled split becomes the selection, or null when no split
                    // resolves.
                    _selectedSplit = _splits.FirstOrDefault();
                }
            }

            OnUpdated();
        }

        /// <summary>
        /// Yields siblings lazily. It skips itself, elements with a different ServiceId, and
        /// elements whose state type derives from StatFilterState, so one filter never reads
        /// another. It then keeps only elements whose State is an IStatFilterSource.
        /// </summary>
        public IEnumerable<UserElement> GetSources()
        {
            foreach (UserElement userElement in UserElement.Container)
            {
                if (userElement == UserElement) continue;
                if (userElement.ServiceId != UserElement.ServiceId) continue;

                var typeDef = PageServiceManager.Instance.GetUserElementTypeDef(userElement);
                if (typeDef.StateType.IsSubclassOf(typeof(StatFilterState)))
                    continue;

                if (userElement.State is IStatFilterSource)
                    yield return userElement;
            }
        }

        public void ClearSelectedCategories()
        {
            lock (_lock)
            {
                _selectedCategories.Clear();
            }

            OnUpdated();
        }

        /// <summary>
        /// Works as a toggle. A category that is already selected is removed; otherwise it is
        /// appended and the oldest entries are dropped until the count fits MaximumCategories. With
        /// a maximum of 2: [A, B] plus C gives [A, B, C] and then [B, C]; selecting B again then
        /// gives [C].
        /// </summary>
        public void SelectCategory(
            StatFilterCategory category)
        {
            lock (_lock)
            {
                if (_selectedCategories.Contains(category))
                {
                    _selectedCategories.Remove(category);
                }
                else
                {
                    _selectedCategories.Add(category);

                    while (_selectedCategories.Count >
                        _properties.MaximumCategories)
                    {
                        _selectedCategories.RemoveAt(0);
                    }
                }
            }

            OnUpdated();
        }

        public void SelectSplit(StatFilterSplit split)
        {
            lock (_lock)
            {
                _selectedSplit = split;
            }

            OnUpdated();
        }

        IStatFilterData IStatFilterState.GetData() => GetData();
        /// <summary>
        /// Returns a snapshot whose lists are copies, so later selection changes do not alter it.
        /// The category and split objects themselves are shared.
        /// </summary>
        public virtual Data GetData()
        {
            lock (_lock)
            {
                var data = new Data
                {
                    SelectedSplit = _selectedSplit,
                    Categories = _categories.ToList(),
                    SelectedCategories = _selectedCategories.ToList(),
                    Splits = _splits.ToList()
                };

                return data;
            }
        }

        IEnumerable<DataTable> IUserElementDataSource.GetDataTables() =>
            GetDataTables();
        /// <summary>
        /// Returns a copy of the list, taken under the same lock that UpdateDataTables holds for
        /// its swap.
        /// </summary>
        public virtual List<StatFilterDataTable> GetDataTables()
        {
            lock (_dataTables)
            {
                return _dataTables.ToList();
            }
        }

        /// <summary>
        /// A plain carrier for the snapshot that GetData builds.
        /// </summary>
        public class Data : IStatFilterData
        {
            public List<StatFilterSplit> Splits { get; set; }
            public List<StatFilterCategory> Categories { get; set; }
            public List<StatFilterCategory> SelectedCategories { get; set; }
            public StatFilterSplit SelectedSplit { get; set; }
        }
    }
}
