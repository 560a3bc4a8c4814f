/*
 * Base for the settings of user elements. Subclasses override Sync to copy their own fields,
 * Duplicate builds a copy on top of that, and UiChanged lets them report a change to the UI.
 */
using System;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.UserElements
{
    public class UserElementProperties : BindableBase
    {
        #region Events

        public event EventHandler UiChanged;

        #endregion

        #region Methods

        public virtual UserElementProperties Duplicate()
        {
            // Creates an instance of the runtime type, so each subclass needs a public
            // parameterless constructor. Sync then copies the values in; a duplicated
            // OptionProperties, for example, gets all five settings.
            UserElementProperties userElementProperties = Activator.CreateInstance(this.GetType()) as UserElementProperties;
            userElementProperties.Sync(this);
            return userElementProperties;
        }

        /// <summary>
        /// Syncs the specified properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public virtual void Sync(UserElementProperties properties)
        {
            return;
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        public virtual void Init()
        {
            return;
        }

        protected virtual void NotifyUiChanged()
        {
            this.UiChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
