/*
 * Hosts the launcher's tabbed main window, with plugin tabs first and then the built-in Live
 * Inserts, Page Setup, Reports, Scripts, Configuration and Log tabs. The Live Inserts tab can be
 * moved into a separate popout window and back. Its tab position, the popout reference and a
 * popped-out flag are kept in fields so each move can be undone. F1–F12 presses are routed to the
 * current live inserts view model. Keyboard focus changes on whichever window hosts the live
 * inserts raise an event that tells listeners whether hotkeys are ready. The window also mirrors
 * the CG service's active state in a dependency property and refreshes the selected insert's user
 * elements when roster overrides change.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Plugins;
using SportsDataInterface.Domain.Sports.Common.Managers;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Common.Views.LiveInserts;
using SportsDataInterface.Presentation.Common.Views.Logging;
using SportsDataInterface.Presentation.Common.Views.PageSetup;
using SportsDataInterface.Presentation.Common.Views.Reports;
using SportsDataInterface.Presentation.Common.Views.Scripts;
using SportsDataInterface.Presentation.Common.Views.Configuration;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;

namespace SportsDataInterface.Presentation.Launcher
{
    public partial class MainWindow : Window, IMainWindow
    {
        /// <summary>
        /// Position the Live Inserts tab is reinserted at when the popout closes. It equals the
        /// number of plugin tabs added before it.
        /// </summary>
        private int _liveInsertsTabIndex = 0;
        /// <summary>
        /// Non-null only while the popout window is open.
        /// </summary>
        private LiveInsertsPopoutView _liveInsertsPopoutView = null;
        /// <summary>
        /// True while the Live Inserts tab is removed from the tab control and shown in the popout
        /// instead.
        /// </summary>
        private bool _liveInsertsPoppedOut = false;

        public MainWindow()
        {
            // Registered under both the concrete type and the interface so either can be resolved
            // from the DependencyManager.
            DependencyManager.Instance.RegisterInstance<MainWindow>(this);
            DependencyManager.Instance.RegisterInstance<IMainWindow>(this);

            InitializeComponent();

            Closing += MainWindow_Closing;

            var pluginTabs = PluginManager.Instance.GetFeaturesByType<IPluginTab>().ToList();
            pluginTabs.ForEach(AddPluginTab);

            // Taken after the plugin tabs are added, so with two plugin tabs this is 2, and the
            // Live Inserts tab sits right after them.
            _liveInsertsTabIndex = _tabs.Items.Count;

            _tabs.Items.Add(new TabItem { Header = "Live Inserts", Content = new LiveInsertsView() });
            _tabs.Items.Add(new TabItem { Header = "Page Setup", Content = new PageSetupView() });
            _tabs.Items.Add(new TabItem { Header = "Reports", Content = new ReportsView() });
            _tabs.Items.Add(new TabItem { Header = "Scripts", Content = new ScriptsView() });
            _tabs.Items.Add(new TabItem { Header = "Configuration", Content = new ConfigurationView() });
            _tabs.Items.Add(new TabItem { Header = "Log", Content = new LogView() });

            PreviewKeyDown += MainWindow_PreviewKeyDown;
            IsKeyboardFocusWithinChanged += KeyboardFocusWithinChanged;

            CgServiceManager.Instance.ServiceStatusChanged += CgServiceManager_ServiceStatusChanged;
            // Seeds the property with the current state, since the event only reports later
            // changes.
            CgConnected = CgServiceManager.Instance.IsServiceActive;

            RosterManager.Instance.RosterEntityOverridesChanged += RosterManager_RosterEntityOverridesChanged;
        }

        private void RosterManager_RosterEntityOverridesChanged(object sender, System.EventArgs e)
        {
            // Only the currently selected insert is refreshed. With no view model or no selection,
            // nothing happens.
            var liveInsert = LiveInsertsViewModel.Current?.SelectedLiveInsert;

            if (liveInsert is not null)
            {
                foreach (var userElementViewModel in liveInsert.UserElements)
                {
                    userElementViewModel.Model.State.Update();
                }
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            if (_liveInsertsPoppedOut)
            {
                // Because the flag is set, this call takes the closing branch: it closes the
                // popout and restores the tab, so the popout does not outlive the main window.
                PopoutLiveInserts();
            }
        }

        public bool LiveInsertsPoppedOut => _liveInsertsPoppedOut;

        public event System.Action LiveInsertsHotkeysReadyChanged;

        /// <summary>
        /// Evaluated on every read, so it always reflects the current focus state.
        /// </summary>
        public bool AreLiveInsertsHotkeysReady => GetAreLiveInsertHotkeysReady();

        private void CgServiceManager_ServiceStatusChanged(object sender, System.EventArgs e)
        {
            // WPF dependency properties may only be set on the thread that owns the window, so the
            // status event is marshalled to the UI thread.
            UiThreadManager.RunOnUiThread(() =>
            {
                CgConnected = CgServiceManager.Instance.IsServiceActive;
            });
        }

        /// <summary>
        /// Matches on the header's string form. Icon plugin tabs have a StackPanel header, so their
        /// title does not match here.
        /// </summary>
        public void SelectTab(string header)
        {
            foreach (var item in _tabs.Items)
            {
                if (item is TabItem tabItem)
                {
                    if (tabItem.Header?.ToString() == header)
                    {
                        tabItem.IsSelected = true;
                    }
                }
            }
        }

        public void PopoutLiveInserts()
        {
            // Read before the toggle so the same page can be selected again in whichever view
            // hosts the live inserts afterwards.
            var selectedId = LiveInsertsViewModel.Current?.SelectedLiveInsert?.Model.Id;

            if (_liveInsertsPoppedOut)
            {
                // Closing the popout raises LiveInsertsPopoutView_Closed synchronously, which
                // clears the flag, reinserts the tab, unhooks the popout's handlers and
                // re-subscribes the main window's before the lines below run.
                _liveInsertsPopoutView?.Close();
                _liveInsertsPopoutView = null;

                // The Closed handler has already reinserted the tab, so SelectTab can find it.
                SelectTab("Live Inserts");
            }
            else
            {
                TabItem tabItem = null;

                foreach (var item in _tabs.Items)
                {
                    if (item is TabItem _tabItem)
                    {
                        if (_tabItem.Header?.ToString() == "Live Inserts")
                        {
                            tabItem = _tabItem;
                            break;
                        }
                    }
                }

                if (tabItem is not null)
                {
                    var view = tabItem.Content as LiveInsertsView;
                    var viewModel = view.DataContext as LiveInsertsViewModel;

                    // The view model is released before the tab is removed, and the popout then
                    // creates its own view.
                    viewModel.Release();

                    _tabs.Items.Remove(tabItem);
                }

                _liveInsertsPoppedOut = true;
                _liveInsertsPopoutView = new LiveInsertsPopoutView();
                _liveInsertsPopoutView.Closed += LiveInsertsPopoutView_Closed;
                _liveInsertsPopoutView.PreviewKeyDown += LiveInsertsPopoutView_PreviewKeyDown;
                _liveInsertsPopoutView.IsKeyboardFocusWithinChanged += KeyboardFocusWithinChanged;
                _liveInsertsPopoutView.Show();

                // While popped out, hotkeys and focus notifications come only from the popout.
                // LiveInsertsPopoutView_Closed adds these handlers back.
                PreviewKeyDown -= MainWindow_PreviewKeyDown;
                IsKeyboardFocusWithinChanged -= KeyboardFocusWithinChanged;
            }

            // Reset the selected live insert
            if (LiveInsertsViewModel.Current is not null && !string.IsNullOrEmpty(selectedId))
            {
                // Looks through every page of every folder for the saved id. If no page matches,
                // FirstOrDefault yields null and the selection is cleared.
                LiveInsertsViewModel.Current.SelectedLiveInsert = LiveInsertsViewModel.Current.PageFolders
                                                                                           .SelectMany(x => x.Pages)
                                                                                           .FirstOrDefault(x => x.Model.Id == selectedId);
            }
        }

        /// <summary>
        /// Keys are handled only while the Live Inserts tab is selected. On other tabs, Handled
        /// stays false and the key reaches its normal target.
        /// </summary>
        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (_tabs.SelectedItem is TabItem tabItem)
            {
                if (tabItem.Header?.ToString() != "Live Inserts")
                {
                    return;
                }

                e.Handled = HandleLiveInsertHotkey(e);
            }
        }

        /// <summary>
        /// Carries no focus details. Listeners read AreLiveInsertsHotkeysReady to get the new
        /// state.
        /// </summary>
        private void KeyboardFocusWithinChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            LiveInsertsHotkeysReadyChanged?.Invoke();
        }

        private void KeyboardFocusChanged(object sender, KeyboardFocusChangedEventArgs e)
        {
            System.Console.WriteLine($"{e.NewFocus}");

            LiveInsertsHotkeysReadyChanged?.Invoke();
        }

        private void LiveInsertsPopoutView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = HandleLiveInsertHotkey(e);
        }

        /// <summary>
        /// Runs both when the user closes the popout directly and when PopoutLiveInserts closes it,
        /// so all of the restore work lives here.
        /// </summary>
        private void LiveInsertsPopoutView_Closed(object sender, System.EventArgs e)
        {
            _liveInsertsPoppedOut = false;

            var liveInsertsView = _liveInsertsPopoutView?.Content as LiveInsertsView;
            var viewModel = liveInsertsView?.DataContext as LiveInsertsViewModel;

            viewModel?.Release();

            // A fresh LiveInsertsView is built because the original tab and its view were
            // discarded when the popout opened.
            _tabs.Items.Insert(_liveInsertsTabIndex, new TabItem { Header = "Live Inserts", Content = new LiveInsertsView() });

            if (_liveInsertsPopoutView is not null)
            {
                _liveInsertsPopoutView.Closed -= LiveInsertsPopoutView_Closed;
                _liveInsertsPopoutView.PreviewKeyDown -= LiveInsertsPopoutView_PreviewKeyDown;
                _liveInsertsPopoutView.IsKeyboardFocusWithinChanged -= KeyboardFocusWithinChanged;
                _liveInsertsPopoutView = null;
            }

            // Re-subscribe the main window's handlers that were removed when the popout opened.
            PreviewKeyDown += MainWindow_PreviewKeyDown;
            IsKeyboardFocusWithinChanged += KeyboardFocusWithinChanged;
        }

        /// <summary>
        /// Uses the plain title as the header when the plugin supplies no icon. Otherwise the
        /// header is a 20×20 icon followed by the title.
        /// </summary>
        private void AddPluginTab(IPluginTab pluginFeature)
        {
            var tabItem = new TabItem();

            if (pluginFeature.Icon is null)
            {
                tabItem.Header = pluginFeature.TabTitle;
            }
            else
            {
                var icon = new System.Windows.Controls.Image
                {
                    Source = pluginFeature.Icon,
                    Width = 20,
                    Height = 20
                };

                // High-quality scaling keeps the icon legible when its source is shrunk to 20×20.
                RenderOptions.SetBitmapScalingMode(icon, BitmapScalingMode.HighQuality); 

                tabItem.Header = new StackPanel 
                {
                    Orientation = Orientation.Horizontal,
                    Children =
                    {
                        icon,
                        new TextBlock
                        {
                            Text = pluginFeature.TabTitle,
                            Margin = new Thickness(5,0,0,0),
                            VerticalAlignment = VerticalAlignment.Center
                        }
                    }
                };
            }

            tabItem.Content = pluginFeature.GetTabControl();

            _tabs.Items.Add(tabItem);
        }

        /// <summary>
        /// Returns true only when the view model reports that it consumed the key. The callers copy
        /// this value into Handled.
        /// </summary>
        private bool HandleLiveInsertHotkey(KeyEventArgs e)
        {
            System.Console.WriteLine(e.Key);

            var key = e.Key;

            // WPF reports F10 as Key.System with the real key in SystemKey, so it is remapped to
            // join the F1–F12 range check below.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                key = Key.F10;
            }

            // F1 through F12 are consecutive values in the Key enum, so one range check covers all
            // twelve.
            if (key >= Key.F1 && key <= Key.F12)
            {
                return LiveInsertsViewModel.Current.HandleHotkey(key);
            }

            return false;
        }

        /// <summary>
        /// Hotkeys are ready when keyboard focus is inside whichever window currently hosts the
        /// live inserts.
        /// </summary>
        private bool GetAreLiveInsertHotkeysReady()
        {
            if (LiveInsertsPoppedOut)
            {
                return _liveInsertsPopoutView.IsKeyboardFocusWithin;
            }
            else
            {
                return IsKeyboardFocusWithin;
            }
        }

        /// <summary>
        /// Defaults to false until the constructor copies the service's state into it.
        /// </summary>
        public static readonly DependencyProperty CgConnectedProperty = DependencyProperty.Register(
            nameof(CgConnected),
            typeof(bool),
            typeof(MainWindow),
            new PropertyMetadata(false));

        public bool CgConnected
        {
            get { return (bool)GetValue(CgConnectedProperty); }
            set { SetValue(CgConnectedProperty, value); }
        }
    }
}
