/*
 * Mirrors a page folder model as a collapsible group of LiveInsertViewModel items. The constructor
 * subscribes to the model's property and page collection changes, and each collection change
 * re-syncs Pages and sets IsVisible to true when any page is visible. PerformRelease removes both
 * handlers and clears Pages; it must run before the view model is discarded, or the model's events
 * keep it alive.
 */
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
	using Domain.Projects;
	using Extensions;
	using Commands;

	/// <summary>
	/// View model of page folder.
	/// </summary>
	public class LiveInsertFolderViewModel : ProjectEntityViewModel<PageFolder>
	{
		/// <summary>
		/// Create a new instance of LiveInsertFolderViewModel class.
		/// </summary>
		/// <param name="model">Reference to model.</param>
		public LiveInsertFolderViewModel(LiveInsertsViewModel parent, PageFolder model) : base(model)
		{
			_parent = parent;

			Model.PropertyChanged += Model_PropertyChanged;
			Model.Pages.CollectionChanged += Pages_CollectionChanged;

			// The first sync fills Pages with pages that existed before the handler was attached.
			SyncPages();
		}

		private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Color":
					// Only Color is forwarded; other model property changes are not raised again
					// here.
					NotifyPropertyChanged("Color");
					break;
			}
		}

		private void Pages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			SyncPages();
		}

		private void SyncPages()
		{
			Pages.Sync(Model.Pages, x => new LiveInsertViewModel(_parent, x));
			// IsVisible is recomputed only during a sync, so a page's own visibility change does
			// not update it until the collection changes.
			IsVisible = Pages.Any(x => x.IsVisible);
		}

		/// <summary>
		/// Get pages.
		/// </summary>
		public ViewModelCollection<LiveInsertViewModel> Pages 
		{ 
			get; 
		} = new ViewModelCollection<LiveInsertViewModel>();

		/// <summary>
		/// True if collapsed.
		/// </summary>
		public bool IsCollapsed
		{
			get
			{
				return _isCollapsed;
			}
			set
			{
				if (_isCollapsed != value)
				{
					_isCollapsed = value;
					NotifyPropertyChanged("IsCollapsed");
				}
			}
		}

		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			private set
			{
				if (_isVisible != value) 
				{
					_isVisible = value;
					NotifyPropertyChanged("IsVisible");
				}
			}
		}

		protected override void PerformRelease()
		{
			Model.PropertyChanged -= Model_PropertyChanged;
			Model.Pages.CollectionChanged -= Pages_CollectionChanged;

			Pages.Clear();

			base.PerformRelease();
		}

		public RelayCommand ToggleIsCollapsedCommand
		{
			get
			{
				return new RelayCommand((_) => IsCollapsed = !IsCollapsed);
			}
		}

		private LiveInsertsViewModel _parent;
		private bool _isCollapsed = false;
		private bool _isVisible = false;
	}
}
