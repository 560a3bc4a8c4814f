using System;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.UserElements
{
    /// <summary>
    /// A team, player, category or split shown with a check box. Checking or unchecking hands the
    /// item to the toggle action (a state's Select method), which raises the state's update.
    /// </summary>
    public class SelectableItemViewModel : BaseViewModel
    {
        private readonly Action<object> _toggle;
        private bool _isSelected;

        public SelectableItemViewModel(object item, string name, bool isSelected, Action<object> toggle)
        {
            Item = item;
            Name = name;
            _isSelected = isSelected;
            _toggle = toggle;
        }

        public object Item { get; }

        public string Name { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged(nameof(IsSelected));
                    _toggle(Item);
                }
            }
        }

        /// <summary>
        /// Names as the tags give them, roster overrides included.
        /// </summary>
        public static string TeamName(ITeam team) => (team.GetProperty("Hometown") + " " + team.GetProperty("Nickname")).Trim();

        public static string PlayerName(IPlayer player) => (player.GetProperty("Jersey") + " " + player.GetProperty("FirstName") + " " + player.GetProperty("LastName")).Trim();
    }
}
