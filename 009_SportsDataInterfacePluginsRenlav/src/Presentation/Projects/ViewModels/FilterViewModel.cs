/*
 * Wraps a filter model together with an editor view model for it. Enabling the filter writes
 * through to the model and, for filters set to auto-select, enables the first value in the
 * editor's list.
 */
using System.Linq;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Presentation.Common.ViewModels;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
	public class FilterViewModel : BaseViewModel
	{
		public FilterViewModel(Filter model)
		{
			this.Model = model;
			this.EditorViewModel = new FilterEditorViewModel(model);
		}

		public Filter Model { get; }
		public FilterEditorViewModel EditorViewModel { get; }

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

					// Runs only when the filter actually changes to enabled. Disabling it leaves
					// the values untouched.
					if (this.Model.AutoSelectFirstValue && this.Model.IsEnabled)
					{
						var firstValue = this.EditorViewModel.FilterValues.FirstOrDefault();
						if (firstValue != null)
						{
							firstValue.IsEnabled = true;
						}
					}
				}
			}
		}
	}
}
