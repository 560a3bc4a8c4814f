/*
 * Editor view models for the team filter, player filter, stat filter and stat grid elements; the
 * player filter editor adds nothing to its base class. The stat filter and stat grid editors turn
 * their properties' available categories and splits into check box items through one shared
 * helper. That helper's toggles change the enabled id lists of the edited properties directly. The
 * enum lists supply the choices for the mode pickers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// Property editors of the shared sport user elements. Each edits a copy of the element's
    /// properties (bound as Properties), which Save writes back.
    /// </summary>
    public class TeamFilterEditorViewModel : BaseUserElementEditorViewModel<TeamFilterProperties>
    {
        public TeamFilterEditorViewModel(UserElement userElement) : base(userElement)
        {
        }

        public IEnumerable<TeamFilterMode> Modes => Enum.GetValues(typeof(TeamFilterMode)).Cast<TeamFilterMode>();
    }

    public class PlayerFilterEditorViewModel : BaseUserElementEditorViewModel<PlayerFilterProperties>
    {
        public PlayerFilterEditorViewModel(UserElement userElement) : base(userElement)
        {
        }
    }

    public class StatFilterEditorViewModel : BaseUserElementEditorViewModel<StatFilterProperties>
    {
        public StatFilterEditorViewModel(UserElement userElement) : base(userElement)
        {
            // Each available entry is reduced to an (id, label) pair, so the helper needs no
            // knowledge of the entry type.
            Categories = EnabledItems(Properties.AvailableCategories.Select(x => Tuple.Create(x.Id, x.Label)), Properties.EnabledCategories);
            Splits = EnabledItems(Properties.AvailableSplits.Select(x => Tuple.Create(x.Id, x.Label)), Properties.EnabledSplits);
        }

        public IEnumerable<SelectableItemViewModel> Categories { get; }

        public IEnumerable<SelectableItemViewModel> Splits { get; }

        /// <summary>
        /// One check box per available id: checked while the id is in the enabled list, and
        /// toggling it adds or removes the id there.
        /// </summary>
        internal static IEnumerable<SelectableItemViewModel> EnabledItems(IEnumerable<Tuple<string, string>> available, ObservableCollection<string> enabled)
        {
            // Each item's checked state is read from the enabled list only here, and ToList builds
            // the items once so the check boxes keep the same items afterwards.
            return available.Select(x => new SelectableItemViewModel(x.Item1, x.Item2, enabled.Contains(x.Item1), o =>
            {
                // The toggle flips membership without looking at the check box: when the id was
                // present Remove succeeds and nothing more happens, otherwise the id is added.
                // With enabled holding "a", unchecking "a" removes it and checking "b" adds it.
                if (!enabled.Remove((string)o))
                    enabled.Add((string)o);
            })).ToList();
        }
    }

    public class StatGridEditorViewModel : BaseUserElementEditorViewModel<StatGridProperties>
    {
        public StatGridEditorViewModel(UserElement userElement) : base(userElement)
        {
            Categories = StatFilterEditorViewModel.EnabledItems(Properties.AvailableCategories.Select(x => Tuple.Create(x.Id, x.Label)), Properties.EnabledCategories);
            Splits = StatFilterEditorViewModel.EnabledItems(Properties.AvailableSplits.Select(x => Tuple.Create(x.Id, x.Label)), Properties.EnabledSplits);
        }

        public IEnumerable<SelectableItemViewModel> Categories { get; }

        public IEnumerable<SelectableItemViewModel> Splits { get; }

        /// <summary>
        /// Enum.GetValues is called on every read, so each read gives a new sequence of every enum
        /// value.
        /// </summary>
        public IEnumerable<TeamStatGridMode> TeamModes => Enum.GetValues(typeof(TeamStatGridMode)).Cast<TeamStatGridMode>();

        public IEnumerable<PlayerStatGridMode> PlayerModes => Enum.GetValues(typeof(PlayerStatGridMode)).Cast<PlayerStatGridMode>();
    }
}
