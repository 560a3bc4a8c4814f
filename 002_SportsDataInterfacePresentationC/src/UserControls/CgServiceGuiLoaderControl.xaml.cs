/*
 * Hosts a view taken from the bound live insert inside _container and rebuilds it when the
 * LiveInsert dependency property changes or when the global settings manager reports a new
 * CgServiceName. Both paths clear the container first. LoadCgServiceControl then adds the insert's
 * CgServiceControl and gives the insert's Model to that view's DataContext if it implements
 * ICgServiceViewModel. The settings subscription is made once, in the constructor, and only when
 * both the configuration container and the settings manager resolve to non-null.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain;

namespace SportsDataInterface.Presentation.Common.UserControls
{
    public partial class CgServiceGuiLoaderControl : UserControl
    {
        public CgServiceGuiLoaderControl()
        {
            InitializeComponent();

            var config = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>();
            if (config != null)
            {
                _settingsManager = config.GetSettingsManager<GlobalSettingsManager>();
                if (_settingsManager != null)
                {
                    _settingsManager.PropertyChanged += _settingsManager_PropertyChanged;
                }
            }
        }

        private void _settingsManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a CgServiceName change reloads the hosted view; every other setting change is
            // ignored.
            if (e.PropertyName == nameof(GlobalSettingsManager.CgServiceName))
            {
                UpdateCgServiceControl();
            }
        }

        public LiveInsertViewModel LiveInsert
        {
            get => (LiveInsertViewModel)GetValue(LiveInsertProperty);
            set => SetValue(LiveInsertProperty, value);
        }

        /// <summary>
        /// The static metadata callback sends each value change to the instance's UpdateLiveInsert,
        /// which receives both the old and the new value.
        /// </summary>
        public static readonly DependencyProperty LiveInsertProperty = DependencyProperty.Register(nameof(LiveInsert), typeof(LiveInsertViewModel), typeof(CgServiceGuiLoaderControl), new PropertyMetadata(LiveInsertChanged));
        private GlobalSettingsManager _settingsManager;

        private static void LiveInsertChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CgServiceGuiLoaderControl).UpdateLiveInsert(e);
        }

        private void UpdateCgServiceControl()
        {
            _container.Children.Clear();
            LoadCgServiceControl();
        }

        private void UpdateLiveInsert(DependencyPropertyChangedEventArgs e)
        {
            // Clearing first keeps at most one hosted control, and a null new value leaves the
            // container empty.
            _container.Children.Clear();

            // The PropertyChanged subscription moves from the old insert to the new one, so the
            // control listens only to the current insert.
            if (e.OldValue != null)
            {
                (e.OldValue as LiveInsertViewModel).PropertyChanged -= LiveInsert_PropertyChanged;
            }

            if (e.NewValue != null)
            {
                (e.NewValue as LiveInsertViewModel).PropertyChanged += LiveInsert_PropertyChanged;
            }

            if (e.NewValue != null)
            {
                LoadCgServiceControl();
            }
        }

        private void LiveInsert_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
          
        }

        private void LoadCgServiceControl()
        {
            if (LiveInsert == null)
                return;

            // If CgServiceControl is null or is not a UserControl, nothing is added and the
            // container stays empty.
            if (LiveInsert.CgServiceControl is UserControl control)
            {
                _container.Children.Add(control);

                if (control.DataContext is ICgServiceViewModel vm)
                {
                    vm.LiveInsert = LiveInsert.Model;
                }
            }
        }
    }
}
