/*
 * Base for view models that notify bindings of property changes: setters call SetField, which
 * stores a value only when it differs and then raises PropertyChanged under the calling property's
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SportsDataInterface.Presentation.Common.Managers;

namespace SportsDataInterface.Presentation.Common.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Compares with EqualityComparer&lt;T&gt;.Default, so setting 5 over 5 returns false and
        /// raises nothing; the bool lets a setter run follow-up work only on a real change.
        /// </summary>
        protected virtual bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void RunOnUiThread(Action action) => UiThreadManager.RunOnUiThread(action);
    }
}
