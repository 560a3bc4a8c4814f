/*
 * Holds which item of an option group is selected. The index field starts null and the getter
 * reports 0 until it is set. ValidateProperties stores 0 explicitly when the element has
 * option-group properties and nothing has been chosen yet.
 */
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.UserElements
{
    public class OptionGroupState : UserElementState
    {
        #region Fields

        int? _selectedIndex = null;

        #endregion

        #region Constructor

        public OptionGroupState(IPageService pageService, UserElement userElement)
            : base(pageService, userElement)
        {
        }

        #endregion

        #region Properties

        public int SelectedIndex
        {
            // The index is not bounded here; OptionGroupTokenizer checks it against the item list.
            get { return this._selectedIndex ?? 0; }
            set
            {
                if (this._selectedIndex != value)
                {
                    this._selectedIndex = value;
                    this.NotifyPropertyChanged("SelectedIndex");
                }
            }
        }

        #endregion

        #region Methods

        public override void ValidateProperties()
        {
            base.ValidateProperties();

            var properties = this.UserElement?.Properties as OptionGroupProperties;
            if (properties != null)
            {
                // An index that has already been chosen, even one out of range, is kept.
                if (!_selectedIndex.HasValue)
                {
                    this.SelectedIndex = 0;
                }
            }
        }

        #endregion
    }
}
