/*
 * Dialog view model for picking report filters. It loads the available filters from the filter
 * editor service for the execution context, enables those named in the presets and copies the
 * preset settings into them. It then wraps each filter in a FilterViewModel and selects one. Save
 * rebuilds the same FilterPresets object in place from the enabled filters and closes the dialog
 * with true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.UserElements;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;
using SportsDataInterface.Plugins.RenlavanReports.Services;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class EditFiltersViewModel : BaseDialogViewModel
    {
		private IFilterEditorService _filterEditorService;
		private FilterPresets _filterPresets;
		private ReportExecutionContext _context;

        /// <summary>
        /// Filled once, during construction.
        /// </summary>
        public ViewModelCollection<FilterViewModel> Filters { get; } = new ViewModelCollection<FilterViewModel>();

		private FilterViewModel _selectedFilter = null;

		public EditFiltersViewModel(IFilterEditorService filterEditorService, ReportExecutionContext context, FilterPresets filterPresets, string selectedFilterName)
		{
			this._filterEditorService = filterEditorService;
			this._filterPresets = filterPresets;
			this._context = context;
			this.LoadFilters(selectedFilterName);
		}

		public FilterViewModel SelectedFilter
		{
			get { return _selectedFilter; }
			set
			{
				if (_selectedFilter != value)
				{
					_selectedFilter = value;
					NotifyPropertyChanged(nameof(SelectedFilter));
				}
			}
		}

		public RelayCommand SaveCommand
		{
			get
			{
				// Creates a new command on every read.
				return new RelayCommand(Save);
			}
		}

		private void Save(object o)
		{
			// The presets are only changed here. Clearing them first means filters that were
			// disabled drop out of the presets.
			this._filterPresets.Clear();

			var checkedFilters = this.Filters.Where(x => x.IsEnabled);
			foreach (var filter in checkedFilters)
			{
				// Name is what LoadFilters later uses to match a preset back to its filter.
				var preset = new FilterPreset
				{
					Name = filter.Model.Name,
					Key = filter.Model.Key,
					Type = filter.Model.Type,
					RangeOperator = filter.Model.RangeOperator,
					GameSequenceDirection = filter.Model.GameSequenceDirection,
					GameSequenceCount = filter.Model.GameSequenceCount,
					GameDateDays = filter.Model.GameDateDays,
				};
				// Range values are stored with their display labels. On load, only the values are
				// restored.
				preset.RangeValue1.Value = filter.Model.RangeValue1.GetValue();
				preset.RangeValue1.Label = filter.Model.RangeValue1.GetLabel();

				preset.RangeValue2.Value = filter.Model.RangeValue2.GetValue();
				preset.RangeValue2.Label = filter.Model.RangeValue2.GetLabel();

				// Only enabled values are kept, along with their labels and variable flags.
				preset.Values.AddRange(filter.Model.Values.Where(x => x.IsEnabled).Select(x => new FilterPresetValue
				{
					Label = x.Label,
					Value = x.Value,
					IsVariable = x.IsVariable,
				}));
				this._filterPresets.Add(preset);
			}

			this.Close(true);
		}

		private void LoadFilters(string selectedFilterName)
		{
			var filters = this._filterEditorService.GetAvailableFilters(this._context).ToList();
			foreach (var filter in filters)
			{
				// Matched by name. With duplicate preset names, the first one applies.
				var preset = this._filterPresets.FirstOrDefault(x => x.Name == filter.Name);
				if (preset != null)
				{
					filter.IsEnabled = true;
					filter.Type = preset.Type;
					filter.RangeValue1.SetValue(preset.RangeValue1.Value);
					filter.RangeValue2.SetValue(preset.RangeValue2.Value);
					filter.RangeOperator = preset.RangeOperator;
					filter.GameSequenceDirection = preset.GameSequenceDirection;
					filter.GameSequenceCount = preset.GameSequenceCount;
					filter.GameDateDays = preset.GameDateDays;

					foreach (var value in preset.Values)
					{
						// Values are matched by Value. A preset value with no current match is
						// skipped, so the next Save drops it.
						var f = filter.Values.FirstOrDefault(x => x.Value == value.Value);
						if (f != null)
						{
							f.IsEnabled = true;
						}
					}
				}
			}
			// Models are enabled before they are wrapped. Because the view model's IsEnabled
			// setter is bypassed, its auto-select of the first value does not fire during load.
			foreach (var filter in filters.Select(x => new FilterViewModel(x)))
			{
				this.Filters.Add(filter);
			}

			// Falls back to the first filter. An empty list leaves the selection null.
			if (!string.IsNullOrEmpty(selectedFilterName) && this.Filters.Any(x => x.Model.Name == selectedFilterName))
			{
				this.SelectedFilter = this.Filters.FirstOrDefault(x => x.Model.Name == selectedFilterName);
			}
			else 
			{
				this.SelectedFilter = this.Filters.FirstOrDefault();
			}
		}
    }
}
