/*
 * Wraps one filter value for the editor list. IsEnabled and IsVariable read through to the model,
 * and IsEnabled also writes back to it with change notification. IsVisible is view-only state that
 * starts as true, and the remove command only disables the value.
 */
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
	public class FilterValueViewModel : BaseViewModel
	{
		private bool _isVisible = true;

		public FilterValueViewModel(FilterValue model)
		{
			this.Model = model;
		}

		public FilterValue Model { get; }
		public bool IsVariable
		{
			get
			{
				return this.Model.IsVariable;
			}
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				if (_isVisible != value)
				{
					_isVisible = value;
					NotifyPropertyChanged(nameof(IsVisible));
				}
			}
		}

		public bool IsEnabled
		{
			get
			{
				return this.Model.IsEnabled;
			}
			set
			{
				if (this.Model.IsEnabled != value)
				{
					this.Model.IsEnabled = value;
					NotifyPropertyChanged(nameof(IsEnabled));
				}
			}
		}

		public RelayCommand RemoveCommand
		{
			get
			{
				return new RelayCommand((o) =>
				{
					// Removing goes through the setter, so the model is updated and bindings are
					// notified.
					this.IsEnabled = false;
				});
			}
		}
	}
}
