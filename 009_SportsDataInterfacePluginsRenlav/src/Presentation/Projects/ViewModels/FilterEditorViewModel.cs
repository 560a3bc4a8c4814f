/*
 * Edits one report filter for a view. The constructor wraps each of the filter's values in a
 * FilterValueViewModel, copies the enabled ones into SelectedValues, and builds two range-value
 * view models chosen by the filter's range type. Most setters write straight through to the Filter
 * model and then raise change notifications, including one for Label, which is recomputed on every
 * read. Changes inside child view models come back through event handlers: toggling a value's
 * IsEnabled adds it to or removes it from SelectedValues, and any range-value change refreshes
 * Label. SearchString only changes which values are visible, never which are selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SportsDataInterface.Domain;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class FilterEditorViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts empty rather than null, so IsSearchActive is false and the first search pass can
        /// treat "no search" as showing everything.
        /// </summary>
        private string _searchString = string.Empty;

        public FilterEditorViewModel(Filter filter)
        {
            this.Model = filter;

            // SelectedValues holds the same instances as FilterValues, so it is set not to own
            // them before any are added.
            this.SelectedValues.OwnsObjects = false;

            this.LoadFilterValues();

            // Both range slots are built even for list or sequence filters, because Type can later
            // switch to Range; the handlers re-raise Label whenever either bound changes.
            this.RangeValue1 = this.GetFilterRangeValueViewModel(this.Model.RangeValue1);
            this.RangeValue1.PropertyChanged += RangeValue1_PropertyChanged;

            this.RangeValue2 = this.GetFilterRangeValueViewModel(this.Model.RangeValue2);
            this.RangeValue2.PropertyChanged += RangeValue2_PropertyChanged;
        }

        public Filter Model { get; }

        public ViewModelCollection<FilterValueViewModel> FilterValues { get; } = new ViewModelCollection<FilterValueViewModel>();

        public ViewModelCollection<FilterValueViewModel> SelectedValues { get; } = new ViewModelCollection<FilterValueViewModel>();

        public string SearchString
        {
            get
            {
                return this._searchString;
            }
            set
            {
                // Only a real change notifies and re-filters; assigning the same text leaves item
                // visibility as it is.
                if (this._searchString != value)
                {
                    this._searchString = value;
                    this.NotifyPropertyChanged(nameof(this.SearchString));
                    // IsSearchActive is derived from SearchString, so it needs its own
                    // notification; the visibility pass runs after both.
                    this.NotifyPropertyChanged(nameof(this.IsSearchActive));
                    this.UpdateFilteredItems();
                }
            }
        }

        /// <summary>
        /// Determines if the filter will be applied to the report.
        /// </summary>
        public bool IsEnabled => this.Model.IsEnabled;

        /// <summary>
        /// Determines if the user should have the ability to search the filter values.
        /// </summary>
        public bool IsSearchable => this.Model.IsSearchable;

        public bool IsSearchActive => !string.IsNullOrEmpty(this.SearchString);

        /// <summary>
        /// Includes and Excludes share the list editor and the SelectedValues-based Label branch.
        /// </summary>
        public bool IsListFilter => this.Type == FilterType.Includes || this.Type == FilterType.Excludes;

        public bool IsRangeFilter => this.Type == FilterType.Range;

        /// <summary>
        /// True for the one-sided operators, which use only RangeValue1; Between and NotBetween use
        /// both bounds. The RangeOperator setter raises this flag.
        /// </summary>
        public bool IsComparisonFilter
        {
            get => this.RangeOperator == FilterRangeOperator.LessThanOrEqualTo ||
                this.RangeOperator == FilterRangeOperator.LessThan ||
                this.RangeOperator == FilterRangeOperator.GreaterThanOrEqualTo ||
                this.RangeOperator == FilterRangeOperator.GreaterThan;
        }

        public bool IsGameSequenceFilter => this.Type == FilterType.GameSequence;

        public bool IsSelectedGameDateFilter => this.Type == FilterType.SelectedGameDate;

        /// <summary>
        /// The list of applicable filter types.
        /// </summary>
        public IEnumerable<FilterType> FilterTypes
        {
            // This is an iterator, so the model's Supports flags are read again on each
            // enumeration. Types come out in this fixed order, and a filter that supports none
            // yields an empty sequence.
            get
            {
                if (this.Model.SupportsIncludes) { yield return FilterType.Includes; }
                if (this.Model.SupportsExcludes) { yield return FilterType.Excludes; }
                if (this.Model.SupportsRange) { yield return FilterType.Range; }
                if (this.Model.SupportsGameSequence) { yield return FilterType.GameSequence; }
                if (this.Model.SupportsSelectedGameDate) { yield return FilterType.SelectedGameDate; }
            }
        }

        public FilterType Type
        {
            get => this.Model.Type;
            set
            {
                // The Is...Filter flags and Label all derive from Type, so each is raised after
                // the model changes; IsComparisonFilter depends on RangeOperator and is not raised
                // here.
                if (this.Model.Type != value)
                {
                    this.Model.Type = value;
                    this.NotifyPropertyChanged(nameof(this.Type));
                    this.NotifyPropertyChanged(nameof(this.IsListFilter), nameof(this.IsRangeFilter), nameof(this.IsGameSequenceFilter), nameof(this.IsSelectedGameDateFilter));
                    this.NotifyPropertyChanged(nameof(this.Label));
                }
            }
        }

        /// <summary>
        /// Label embeds this count, e.g. 5 with LastXGames gives "Last 5 Games", so Label is
        /// re-raised on change.
        /// </summary>
        public int GameSequenceCount
        {
            get => this.Model.GameSequenceCount;
            set
            {
                if (this.Model.GameSequenceCount != value)
                {
                    this.Model.GameSequenceCount = value;
                    this.NotifyPropertyChanged(nameof(this.GameSequenceCount));
                    this.NotifyPropertyChanged(nameof(this.Label));
                }
            }
        }

        public int GameDateDays
        {
            get => this.Model.GameDateDays;
            set
            {
                if (this.Model.GameDateDays != value)
                {
                    this.Model.GameDateDays = value;
                    this.NotifyPropertyChanged(nameof(this.GameDateDays));
                    this.NotifyPropertyChanged(nameof(this.Label));
                }
            }
        }

        public FilterGameSequenceDirection GameSequenceDirection
        {
            get => this.Model.GameSequenceDirection;
            set
            {
                if (this.Model.GameSequenceDirection != value)
                {
                    this.Model.GameSequenceDirection = value;
                    this.NotifyPropertyChanged(nameof(this.GameSequenceDirection));
                    this.NotifyPropertyChanged(nameof(this.Label));
                }
            }
        }

        /// <summary>
        /// Changing the operator can switch Label between one-bound and two-bound forms, so
        /// IsComparisonFilter and Label are raised as well.
        /// </summary>
        public FilterRangeOperator RangeOperator
        {
            get => this.Model.RangeOperator;
            set
            {
                if (this.Model.RangeOperator != value)
                {
                    this.Model.RangeOperator = value;
                    this.NotifyPropertyChanged(nameof(this.RangeOperator));
                    this.NotifyPropertyChanged(nameof(this.IsComparisonFilter));
                    this.NotifyPropertyChanged(nameof(this.Label));
                }
            }
        }

        /// <summary>
        /// The constructor reads this once to choose the range-value view models; they are not
        /// rebuilt afterward.
        /// </summary>
        public FilterRangeType RangeType => this.Model.RangeType;

        public FilterRangeValueViewModel RangeValue1 { get; }

        public FilterRangeValueViewModel RangeValue2 { get; }

        public string Label
        {
            get
            {
                // No selection gives "-", one gives its own label, and several are joined with ",
                // " unless the join exceeds 30 characters. Example: Boston, New York, Chicago
                // joins to 25 characters and is shown whole; three longer names would instead give
                // "Boston + 2 more".
                if (this.IsListFilter)
                {
                    if (this.SelectedValues.Count > 0)
                    {
                        // The first label follows SelectedValues order: the order of Model.Values
                        // at load, then the order in which later values were enabled, because new
                        // selections are appended.
                        var firstLabel = this.SelectedValues.First().Model.Label;
                        var label = firstLabel;
                        if (this.SelectedValues.Count > 1)
                        {
                            label = string.Join(", ", this.SelectedValues.Select(x => x.Model.Label));
                            if (label.Length > 30)
                            {
                                label = $"{firstLabel} + {this.SelectedValues.Count - 1} more";
                            }
                        }

                        return label;
                    }
                    else
                    {
                        return "-";
                    }
                }
                else if (this.IsRangeFilter)
                {
                    switch (this.RangeOperator)
                    {
                        case FilterRangeOperator.Between:
                        case FilterRangeOperator.NotBetween:
                            // Bounds are compared by Label, so equal bounds collapse to one, e.g.
                            // 5 to 5 shows "5" rather than "5 - 5". NotBetween uses the same text
                            // as Between.
                            if (this.RangeValue1.Label == this.RangeValue2.Label)
                            {
                                return this.RangeValue1.Label;
                            }

                            return this.RangeValue1.Label + " - " + this.RangeValue2.Label;
                        // The one-sided operators show only RangeValue1 behind a symbol. An
                        // operator with no case here falls through to the empty string at the end.
                        case FilterRangeOperator.GreaterThan:
                            return "> " + this.RangeValue1.Label;
                        case FilterRangeOperator.GreaterThanOrEqualTo:
                            return ">= " + this.RangeValue1.Label;
                        case FilterRangeOperator.LessThan:
                            return "< " + this.RangeValue1.Label;
                        case FilterRangeOperator.LessThanOrEqualTo:
                            return "<= " + this.RangeValue1.Label;
                    }
                }
                else if (this.IsGameSequenceFilter)
                {
                    // A direction matching neither case also ends at the empty string.
                    switch (this.GameSequenceDirection)
                    {
                        case FilterGameSequenceDirection.FirstXGames:
                            return $"First {this.GameSequenceCount} Games";
                        case FilterGameSequenceDirection.LastXGames:
                            return $"Last {this.GameSequenceCount} Games";
                    }
                }
                else if (IsSelectedGameDateFilter)
                {
                    return $"Last {this.Model.GameDateDays} Days";
                }

                return string.Empty;
            }
        }

        #region Private Methods

        /// <summary>
        /// Every value goes into FilterValues for display and search, and enabled ones also go into
        /// SelectedValues. The subscription made here is what keeps SelectedValues in step later.
        /// </summary>
        private void LoadFilterValues()
        {
            foreach (var filterValue in this.Model.Values)
            {
                var itemViewModel = new FilterValueViewModel(filterValue);
                itemViewModel.PropertyChanged += FilterValueViewModel_PropertyChanged;
                this.FilterValues.Add(itemViewModel);

                if (itemViewModel.IsEnabled)
                {
                    this.SelectedValues.Add(itemViewModel);
                }
            }
        }

        /// <summary>
        /// Reacts only to IsEnabled. The Contains check keeps SelectedValues free of duplicates, so
        /// a repeated notification changes nothing; Label is re-raised either way.
        /// </summary>
        private void FilterValueViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FilterValueViewModel.IsEnabled))
            {
                var itemViewModel = sender as FilterValueViewModel;
                var isSelected = this.SelectedValues.Contains(itemViewModel);
                if (itemViewModel.IsEnabled && !isSelected)
                {
                    this.SelectedValues.Add(itemViewModel);
                }
                else if (!itemViewModel.IsEnabled && isSelected)
                {
                    this.SelectedValues.Remove(itemViewModel);
                }

                this.NotifyPropertyChanged(nameof(this.Label));
            }
        }

        /// <summary>
        /// Any property change on either bound can alter Label's text, so Label is re-raised
        /// without checking the property name.
        /// </summary>
        private void RangeValue2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyPropertyChanged(nameof(this.Label));
        }

        private void RangeValue1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyPropertyChanged(nameof(this.Label));
        }

        /// <summary>
        /// Case-insensitive substring match: with search "bos", a value labelled "Boston" compares
        /// as "boston" and stays visible. Hiding only sets IsVisible, so hidden values keep their
        /// selection.
        /// </summary>
        private void UpdateFilteredItems()
        {
            var showAll = string.IsNullOrEmpty(this.SearchString);
            foreach (var itemViewModel in this.FilterValues)
            {
                itemViewModel.IsVisible = showAll || itemViewModel.Model.Label.ToLower().Contains(this.SearchString.ToLower());
            }
        }

        /// <summary>
        /// Chooses the concrete view model from the filter's RangeType. Any other range type
        /// returns null, and the constructor subscribes to the result, so it needs one of these
        /// four types.
        /// </summary>
        private FilterRangeValueViewModel GetFilterRangeValueViewModel(FilterRangeValue rangeValue)
        {
            switch (this.Model.RangeType)
            {
                case FilterRangeType.Text:
                    return new FilterRangeTextValueViewModel(rangeValue as FilterRangeTextValue);
                case FilterRangeType.Integer:
                    return new FilterRangeIntegerValueViewModel(rangeValue as FilterRangeIntegerValue);
                case FilterRangeType.Date:
                    return new FilterRangeDateValueViewModel(rangeValue as FilterRangeDateValue);
                case FilterRangeType.Clock:
                    return new FilterRangeClockValueViewModel(rangeValue as FilterRangeClockValue);
            }

            return null;
        }

        #endregion
    }
}
