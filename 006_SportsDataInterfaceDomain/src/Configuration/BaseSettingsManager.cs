/*
 * Base for settings managers that raise PropertyChanged. A derived setter calls
 * NotifyPropertyChanged with no argument to report its own name through CallerMemberName, or
 * passes several names to raise one event per name in order.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SportsDataInterface.Domain.Configuration {
    public abstract class BaseSettingsManager : ISettingsManager, INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnNotifyPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = "") {
            OnNotifyPropertyChanged(propertyName);
        }

        protected virtual void NotifyPropertyChanged(params string[] propertyNames) {
            foreach (string propertyName in propertyNames) {
                OnNotifyPropertyChanged(propertyName);
            }
        }
    }
}
