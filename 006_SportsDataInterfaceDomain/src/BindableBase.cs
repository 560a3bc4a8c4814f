using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SportsDataInterface.Domain
{
    /// <summary>
    /// Defines the BindableBase class.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Called when [notify property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnNotifyPropertyChanged(string propertyName)
        {
            // Raises one PropertyChanged for the given name; with no subscribers nothing happens.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="propertyNames">The property names.</param>
        protected virtual void NotifyPropertyChanged(params string[] propertyNames)
        {
            // Raises one event per name, in array order; an empty array raises none. A call with a
            // single string binds to the overload below instead.
            foreach (var item in propertyNames)
            {
                OnNotifyPropertyChanged(item);
            }
        }

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName="")
        {
            // With no argument, CallerMemberName supplies the calling member's name, so a property
            // setter can call this bare.
            OnNotifyPropertyChanged(propertyName);
        }

        #endregion
    }
}
