/*
 * Holds the on/off flag of an option user element. The flag starts null, the getter reports false
 * until it is set, and ValidateProperties fills an unset flag from
 * OptionProperties.DefaultIsEnabled.
 */
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.UserElements
{
    public class OptionState : UserElementState
    {
        #region Fields

        bool? _isEnabled = null;

        #endregion

        #region Constructor

        public OptionState(IPageService pageService, UserElement userElement)
            : base(pageService, userElement)
        {
        }

        #endregion

        #region Properties

        public bool IsEnabled
        {
            // Setting false on a new state still counts as a change from null and raises
            // PropertyChanged, so that value then survives validation.
            get { return this._isEnabled ?? false; }
            set
            {
                if (this._isEnabled != value)
                {
                    this._isEnabled = value;
                    this.NotifyPropertyChanged("IsEnabled");
                }
            }
        }

        #endregion

        #region Methods

        public override void ValidateProperties()
        {
            base.ValidateProperties();

            // Without OptionProperties the flag stays unset and reads false.
            var properties = this.UserElement?.Properties as OptionProperties;
            if (properties != null)
            {
                if (!this._isEnabled.HasValue)
                {
                    this.IsEnabled = properties.DefaultIsEnabled;
                }
            }
        }

        #endregion
    }
}
