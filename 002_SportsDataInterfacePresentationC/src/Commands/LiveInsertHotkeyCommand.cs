/*
 * A relay command that carries a display label and a keyboard key. Its Label shows the key in
 * parentheses only while the global LiveInsertEnableHotkeys setting is on. Both constructors
 * resolve the global settings manager and subscribe to its PropertyChanged event. When that one
 * setting changes, the command raises its own PropertyChanged for Label, so bound views read the
 * new text.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;

namespace SportsDataInterface.Presentation.Common.Commands
{
    public class LiveInsertHotkeyCommand : RelayCommand, INotifyPropertyChanged
    {
        private string _label;
        private Key _hotkey;
        
        /// <summary>
        /// This is resolved once in each constructor and kept. Its LiveInsertEnableHotkeys value is
        /// checked on every Label read.
        /// </summary>
        private GlobalSettingsManager _settingsManager;

        public LiveInsertHotkeyCommand(string label, Key hotkey, Action<object> execute) : base(execute)
        {
            _label = label;
            _hotkey = hotkey;
            
            var container = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            _settingsManager = container.GetSettingsManager<GlobalSettingsManager>();
            _settingsManager.PropertyChanged += _settingsManager_PropertyChanged;
        }
        
        /// <summary>
        /// This sets things up the same way as the other constructor, and also passes canExecute on
        /// to RelayCommand.
        /// </summary>
        public LiveInsertHotkeyCommand(string label, Key hotkey, Action<object> execute, Predicate<object> canExecute) : base(execute, canExecute)
        {
            _label = label;
            _hotkey = hotkey;
            
            var container = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            _settingsManager = container.GetSettingsManager<GlobalSettingsManager>();
            _settingsManager.PropertyChanged += _settingsManager_PropertyChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        private void OnPropertyChanged( string propertyName )
        {
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
        }
        
        public Key Hotkey => _hotkey;

        /// <summary>
        /// Label is computed on each read and never stored, so it always matches the current
        /// setting. Listeners learn that it changed through PropertyChanged.
        /// </summary>
        public string Label => GetLabel();

        private string GetLabel()
        {
            string label = _label;
            if (_settingsManager.LiveInsertEnableHotkeys)
            {
                // For example, the label "Insert" with Key.F5 reads "Insert (F5)" while hotkeys
                // are enabled, and just "Insert" otherwise.
                label += $" ({_hotkey})";
            }

            return label;
        }

        private void _settingsManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other setting are ignored, because only this one affects the label
            // text.
            if (e.PropertyName == nameof(GlobalSettingsManager.LiveInsertEnableHotkeys))
            {
                OnPropertyChanged(nameof(Label));
            }
        }
    }
}
