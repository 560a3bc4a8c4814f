/*
 * Keeps the team list and team selection for a team filter element, derived from an away/home pair
 * and the filter's mode. SyncTeams stores the pair and rebuilds both lists through ValidateTeams.
 * SelectTeam replaces the selection, but only in Selectable mode. Both of these end in OnUpdated,
 * which also raises the stat-filter and report-filter source events. The team fields are read and
 * written under one lock, and readers get copies of the lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Services;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    public abstract class TeamFilterState : UserElementState, ITeamFilterState, IStatFilterSource, IReportFilterSource
    {
        public event EventHandler StatFilterSourceObjectsChanged;
        public event EventHandler ReportFilterSourceObjectsChanged;

        public abstract string ReportServiceId {get;}

        public class Data : ITeamFilterData
        {
            public List<ITeam> Teams { get; set; }
            public List<ITeam> SelectedTeams { get; set; }
        }

        /// <summary>
        /// This lock guards the team fields and lists. C# locks are re-entrant on the same thread,
        /// so SyncTeams can call ValidateTeams while already holding it.
        /// </summary>
        private readonly object _lock = new object();
        private ITeam               _awayTeam = null;
        private ITeam               _homeTeam = null;
        private List<ITeam>         _teams = new List<ITeam>();
        private List<ITeam>         _selectedTeams = new List<ITeam>();

        private TeamFilterProperties    _properties = null;

        protected TeamFilterState(IPageService pageService, UserElement userElement) : base(pageService, userElement) 
        { 
            // This is null when the element's properties are not TeamFilterProperties; SelectTeam
            // and ValidateTeams read Mode from it.
            _properties = (UserElement?.Properties as TeamFilterProperties);
        }

        public IEnumerable<object> StatFilterSourceObjects
        {
            get
            {
                lock (_lock)
                {
                    // Copied under the lock so that callers iterate over a snapshot.
                    return _selectedTeams.ToList();
                }
            }
        }

        public IEnumerable<ReportFilterSourceObject> ReportFilterSourceObjects
        {
            get
            {
                List<ReportFilterSourceObject> filterSources = new List<ReportFilterSourceObject>();
                List<ITeam> selectedTeams;

                lock (_lock)
                {
                    selectedTeams = _selectedTeams.ToList();
                }

                // Keys are 1-based and follow selection order, so Comparison mode gives selected1
                // for the away team and selected2 for the home team.
                int i = 1;
                foreach(var team in selectedTeams)
                {
                    filterSources.Add(new ReportFilterSourceObject(string.Format("selected{0}", i++), team));
                }

                return filterSources;
            }
        }

        public string Category  => "Team";

        protected virtual void SyncTeams(ITeam awayTeam, ITeam homeTeam)
        {
            lock (_lock)
            {
                _awayTeam = awayTeam;
                _homeTeam = homeTeam;

                ValidateTeams();
            }

            // Events are raised only after the lock has been released.
            OnUpdated();
        }

        public void SelectTeam(ITeam team)
        {
            // Other modes fix the selection, so the call is ignored in them. The given team is
            // stored as is, and the next ValidateTeams keeps it only if its Id matches a team in
            // the rebuilt list.
            if (_properties.Mode != TeamFilterMode.Selectable)
                return;

            lock (_lock)
            {
                _selectedTeams.Clear();
                _selectedTeams.Add(team);
            }

            OnUpdated();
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
            ValidateTeams();
        }

        private void ValidateTeams()
        {
            lock (_lock)
            {
                // The selected Id is remembered only when exactly one team is selected, which lets
                // a Selectable choice survive the rebuild.
                string selectedTeamId = _selectedTeams.Count == 1 ? _selectedTeams[0].Id : null;

                _teams.Clear();
                _selectedTeams.Clear();

                // Both teams are required; if either is missing, both lists stay empty.
                if (_awayTeam == null || _homeTeam == null)
                    return;

                _teams.Add(_awayTeam);
                _teams.Add(_homeTeam);

                switch (_properties.Mode)
                {
                    // The single-team modes reduce the list to one team and select it, while
                    // Comparison keeps both teams in away-then-home order.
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
                        // If a previously selected Id is still present after a resync, that team
                        // stays selected. Otherwise the away team, _teams[0], is selected.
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
            }
        }

        /// <summary>
        /// The explicit interface member forwards to the virtual GetData, so overrides also serve
        /// callers that use ITeamFilterState.
        /// </summary>
        ITeamFilterData ITeamFilterState.GetData() => this.GetData();

        public virtual Data GetData()
        {
            lock (_lock)
            {
                // Both lists are copied inside the same lock, so Teams and SelectedTeams reflect
                // one consistent moment.
                var data = new Data()
                {
                    Teams = _teams.ToList(),
                    SelectedTeams = _selectedTeams.ToList()
                };

                return data;
            }
        }
    }
}
