/*
 * View models for the live inserts screen. LiveInsertsViewModel mirrors
 * ProjectContainer.PageFolders into folder view models, keeps a single selected live insert across
 * all folders, and routes hotkeys first to the selected insert's CG service and then to the F5
 * preview command. It re-attaches to the project on ProjectLoaded and detaches and clears on
 * ProjectLoading. LiveInsertViewModel wraps one page and keeps its user elements, data tables and
 * processed tab values in step with events from the page model, its data sources,
 * PageServiceManager and CgServiceManager. Both types drop their subscriptions in PerformRelease.
 */
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.Extensions;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows;
using System.Data;
using System.Linq;
using System.Windows.Input;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
	public class LiveInsertsViewModel : ProjectViewModel
	{
		#region Private Members

		private IMainWindow _mainWindow;
		private IPageProcessor _pageProcessor;

		#endregion

		#region Static Members

		/// <summary>
		/// Set at the end of the constructor and reset to null in PerformRelease, so it refers to
		/// the most recently constructed instance that is still alive.
		/// </summary>
		public static LiveInsertsViewModel Current
		{
			get;
			private set;
		}
		
		#endregion

		#region Properties

		public ViewModelCollection<LiveInsertFolderViewModel> PageFolders { get; } = new ViewModelCollection<LiveInsertFolderViewModel>();

		/// <summary>
		/// Change this only through SelectedLiveInsert, whose setter also keeps every page's
		/// IsSelected flag consistent.
		/// </summary>
		LiveInsertViewModel _selectedLiveInsert = null;

		#endregion

		/// <summary>
		/// The project events are subscribed before LoadProject, so an already loaded project is
		/// mirrored at once and later reloads are picked up too.
		/// </summary>
		public LiveInsertsViewModel()
		{
			_mainWindow = DependencyManager.Instance.ResolveInstance<IMainWindow>();
			_mainWindow.LiveInsertsHotkeysReadyChanged += MainWindow_LiveInsertsHotkeysReadyChanged;

			_pageProcessor = DependencyManager.Instance.ResolveInstance<ILiveInsertProcessor>();
			_pageProcessor.IsBusyChanged += PageProcessor_IsBusyChanged;

			ProjectManager.ProjectLoading += ProjectManager_ProjectLoading;
			ProjectManager.ProjectLoaded += ProjectManager_ProjectLoaded;
			LoadProject();

			Current = this;
		}

		#region Private Methods

		private void PageProcessor_IsBusyChanged(object sender, EventArgs e)
		{
			// The notification goes through RunOnUiThread so bindings are updated on the UI
			// thread.
			RunOnUiThread(() => NotifyPropertyChanged("IsPageProcessorBusy"));
		}

		public bool IsPageProcessorBusy => _pageProcessor.IsBusy;

		private void ProjectManager_ProjectLoaded(object sender, EventArgs e)
		{
			LoadProject();
		}

		private void ProjectManager_ProjectLoading(object sender, EventArgs e)
		{
			UnloadProject();
		}

		public IEnumerable<PageSetup.PageContextViewModel> PageContexts => PageSetup.PageContextViewModels.ViewModels;

		private void PageFolders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			SyncPageFolders();
		}

		/// <summary>
		/// Each new folder view model is created with this instance as its parent.
		/// </summary>
		private void SyncPageFolders() => PageFolders.Sync(ProjectContainer.PageFolders, x => new LiveInsertFolderViewModel(this, x));

		private void LoadProject()
		{
			// LoadProject and UnloadProject must stay paired. Two LoadProject calls without an
			// unload between them would subscribe twice and sync twice on each change.
			ProjectContainer.PageFolders.CollectionChanged += PageFolders_CollectionChanged;
			SyncPageFolders();
		}

		private void UnloadProject()
		{
			ProjectContainer.PageFolders.CollectionChanged -= PageFolders_CollectionChanged;
			// The selection is cleared before the folders are removed, so no page keeps IsSelected
			// and HasSelectedLiveInsert is notified.
			SelectedLiveInsert = null;
			PageFolders.Clear();
		}

		#endregion

		public bool HasSelectedLiveInsert => SelectedLiveInsert != null;

		public LiveInsertViewModel SelectedLiveInsert
		{
			get { return _selectedLiveInsert; }
			// For example, selecting page B while A is selected sets A.IsSelected to false, B to
			// true and every other page to false. Only pages inside PageFolders are visited, and
			// null clears them all.
			set
			{
				if (_selectedLiveInsert != value)
				{
					_selectedLiveInsert = value;
					foreach (LiveInsertFolderViewModel fvm in PageFolders)
					{
						foreach (LiveInsertViewModel lvm in fvm.Pages)
							lvm.IsSelected = lvm == _selectedLiveInsert;
					}

					NotifyPropertyChanged("SelectedLiveInsert");
					NotifyPropertyChanged("HasSelectedLiveInsert");
				}
			}
		}

		#region Commands

		/// <summary>
		/// Each read of these properties creates a new command instance.
		/// </summary>
		public RelayCommand PopoutCommand => new RelayCommand(Popout);				
		public RelayCommand HideOutputCommand => new RelayCommand(HideOutput);						
		public LiveInsertHotkeyCommand PreviewDataCommand => new LiveInsertHotkeyCommand("Preview Data", Key.F5, PreviewData);
		
		#endregion
		
		#region Hackish CG Service Integration

		private void MainWindow_LiveInsertsHotkeysReadyChanged()
		{
			NotifyPropertyChanged("AreHotkeysReady");
		}

		public bool AreHotkeysReady => _mainWindow.AreLiveInsertsHotkeysReady;

		public bool IsPoppedOut => _mainWindow.LiveInsertsPoppedOut;

		private void Popout(object obj)
		{
			_mainWindow.PopoutLiveInserts();
		}

		private void HideOutput(object obj)
		{
			SettingsManager.LiveInsertShowOutput = false;
		}

		/// <summary>
		/// Output is switched on even when nothing is selected. The load runs only if an insert is
		/// selected.
		/// </summary>
		private void PreviewData(object obj)
		{
			SettingsManager.LiveInsertShowOutput = true;

			if (SelectedLiveInsert != null)
				SelectedLiveInsert.LoadCommand.Execute(null);
		}

		#endregion
		
		/// <summary>
		/// Returns false at once when hotkeys are disabled. Otherwise the selected insert's control
		/// DataContext gets the first chance if it is an ICgServiceViewModel. For example, F5 that
		/// the service does not handle falls through to PreviewData and returns true. Any other
		/// unhandled key returns false.
		/// </summary>
		public bool HandleHotkey(Key key)
		{
			if (!SettingsManager.LiveInsertEnableHotkeys)
				return false;

			if (SelectedLiveInsert != null)
			{
				FrameworkElement element = SelectedLiveInsert.CgServiceControl as FrameworkElement;
				if (element?.DataContext is ICgServiceViewModel cgService && cgService.HandleHotkey(key))
					return true;
			}

			if (key == PreviewDataCommand.Hotkey) {
				PreviewDataCommand.Execute(null);
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// Current is cleared first, then the selection, then every subscription from the
		/// constructor, and finally the folder view models.
		/// </summary>
		protected override void PerformRelease()
		{
			Current = null;

			SelectedLiveInsert = null;

			_mainWindow.LiveInsertsHotkeysReadyChanged -= MainWindow_LiveInsertsHotkeysReadyChanged;

			_pageProcessor.IsBusyChanged -= PageProcessor_IsBusyChanged;
			
			ProjectManager.ProjectLoading -= ProjectManager_ProjectLoading;
			ProjectManager.ProjectLoaded -= ProjectManager_ProjectLoaded;
			UnloadProject();

			base.PerformRelease();
		}
	}

	public class LiveInsertViewModel : ProjectEntityViewModel<Domain.Projects.Page>
	{
		LiveInsertsViewModel _parent;
		public ViewModelCollection<UserElementViewModel> UserElements { get; } = new ViewModelCollection<UserElementViewModel>();
		public ObservableCollection<LiveInsertTabValue> TabValues { get; } = new ObservableCollection<LiveInsertTabValue>();
		public ViewModelCollection<SportsDataInterface.Presentation.Common.ViewModels.UserElements.DataTableViewModel> DataTables { get; } = new ViewModelCollection<SportsDataInterface.Presentation.Common.ViewModels.UserElements.DataTableViewModel>();

		/// <summary>
		/// The data sources currently subscribed to, rebuilt on every SyncUserElements call.
		/// </summary>
		List<Domain.UserElements.IUserElementDataSource> _dataSources = new List<Domain.UserElements.IUserElementDataSource>();
		bool _isSelected = false;

		/// <summary>
		/// The handlers attached to the singleton managers keep a reference to this instance until
		/// PerformRelease removes them.
		/// </summary>
		public LiveInsertViewModel(LiveInsertsViewModel parent, Domain.Projects.Page model) : base(model)
		{
			_parent = parent;
			
			PageServiceManager.Instance.LiveInsertProcessed += PageServiceManager_LiveInsertProcessed;
			
			Domain.CgServices.CgServiceManager.Instance.SelectedServiceChanged += CgServiceManager_SelectedServiceChanged;

			Model.PropertyChanged += Page_PropertyChanged;
			Model.UserElements.CollectionChanged += UserElements_CollectionChanged;

			SyncUserElements();
			UpdateResults();
		}
		
		private void Page_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the page's Color change is forwarded to bindings.
			switch (e.PropertyName)
			{
				case "Color":
					NotifyPropertyChanged("Color"); break;
			}
		}

		private void SyncUserElements()
		{
			// Every old data source is unsubscribed before the list is rebuilt, so each current
			// source ends up with exactly one handler.
			foreach (var ds in _dataSources)
			{
				ds.DataTablesUpdated -= DataSource_DataTablesUpdated;
			}
			_dataSources.Clear();

			UserElements.Sync(Model.UserElements, x => new UserElementViewModel(x));

			foreach (var els in Model.UserElements)
			{
				if (els.State is Domain.UserElements.IUserElementDataSource ds)
				{
					_dataSources.Add(ds);
					ds.DataTablesUpdated += DataSource_DataTablesUpdated;
				}
			}

			NotifyPropertyChanged("HasUserElements");
		}
		private void DataSource_DataTablesUpdated(object sender, EventArgs e)
		{
			RunOnUiThread(() => {
				var tables = new List<DataTable>();

				// Tables are gathered from all data sources in list order.
				tables.AddRange(_dataSources.SelectMany(x => x.GetDataTables()));
				var tableCount = tables.Count();
				// For example, sources with 1 and 2 tables give 3 tables. If DataTables already
				// holds 3, each one is updated in place by index. If it holds 2, the collection is
				// cleared and 3 new view models are created.
				if (DataTables.Count() == tableCount)
				{
					for (int index = 0; index < DataTables.Count(); index++)
					{
						DataTables[index].Update(tables.ElementAt(index));
					}
				}
				else
				{
					DataTables.Clear();
					foreach (var table in tables)
					{
						DataTables.Add(new ViewModels.UserElements.DataTableViewModel(table));
					}
				}
			});
		}

		private void UserElements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			SyncUserElements();
		}

		private void CgServiceManager_SelectedServiceChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged("CgServiceControl");
		}

		private void PageServiceManager_LiveInsertProcessed(object sender, LiveInsertProcessedEventArgs e)
		{
			// Results are applied only when the event's page is this view model's model.
			if (e.Page == Model)
			{
				UpdateResults(e.Results);
			}
		}

		public bool IsSelected
		{
			get => _isSelected;
			set
			{
				if (_isSelected != value)
				{
					_isSelected = value;
					NotifyPropertyChanged("IsSelected");
				}
			}
		}
		/// <summary>
		/// Only pages of type LiveInsert are shown.
		/// </summary>
		public bool IsVisible => Model.Type == PageType.LiveInsert;

		void Select(object o)
		{
			IsSelected = true;
			// The parent's setter also clears IsSelected on every other page.
			_parent.SelectedLiveInsert = this;
		}

		private async void Load(object o)
		{
			// The awaited value is not used here. Tab values are refreshed when
			// LiveInsertProcessed is raised for this page.
			await PageServiceManager.Instance.ProcessLiveInsert(Model);
		}
		private string _page = string.Empty;
		private string _template = string.Empty;
		/// <summary>
		/// Tab values are always cleared first. Without an argument, the stored result is fetched
		/// from PageServiceManager. If that is also null, the list stays empty and _page and
		/// _template keep their previous values.
		/// </summary>
		private void UpdateResults(LiveInsertProcessorResult results = null)
		{
			TabValues.Clear();
			if (results == null)
				results = PageServiceManager.Instance.GetLiveInsertProcessorResult(Model);

			if (results != null) {
				foreach (KeyValuePair<string, string> pair in results)
				{
					TabValues.Add(new LiveInsertTabValue() { Tab = pair.Key, Value = pair.Value });
					Console.WriteLine(pair.Key + " = " + pair.Value);
				}
				_page = results.Page;
				_template = results.Template;
			}
			NotifyPropertyChanged("Page");
			NotifyPropertyChanged("Template");
		}
		/// <summary>
		/// An empty or null page or template is shown as "-".
		/// </summary>
		public string Page => String.IsNullOrEmpty(_page) ? "-" : _page;
		public string Template => String.IsNullOrEmpty(_template) ? "-" : _template;

		public bool HasUserElements => UserElements.Count > 0;

		public object CgServiceControl => Domain.CgServices.CgServiceManager.Instance.SelectedServiceControl;

		/// <summary>
		/// Undoes each subscription made in the constructor and by SyncUserElements.
		/// </summary>
		protected override void PerformRelease()
		{
			foreach (var ds in _dataSources)
			{
				ds.DataTablesUpdated -= DataSource_DataTablesUpdated;
			}
			_dataSources.Clear();
			
			PageServiceManager.Instance.LiveInsertProcessed -= PageServiceManager_LiveInsertProcessed;

			Domain.CgServices.CgServiceManager.Instance.SelectedServiceChanged -= CgServiceManager_SelectedServiceChanged;

			Model.PropertyChanged -= Page_PropertyChanged;
			Model.UserElements.CollectionChanged -= UserElements_CollectionChanged;

			base.PerformRelease();
		}

		/// <summary>
		/// A new command is created on each read.
		/// </summary>
		public RelayCommand LoadCommand => new RelayCommand(Load);
		public RelayCommand SelectCommand => new RelayCommand(Select);
	}
}
