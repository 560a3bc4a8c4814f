/*
 * Wraps a date range bound. Setting a different DateTime writes through to the model and raises
 * Value, which the filter editor turns into a Label refresh. Label shows month and day without
 * leading zeros and a four-digit year, with "/" replaced by the current culture's date separator.
 */
using System;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class FilterRangeDateValueViewModel : FilterRangeValueViewModel
    {
        public FilterRangeDateValueViewModel(FilterRangeDateValue model)
        {
            this.Model = model;
        }

        public FilterRangeDateValue Model { get; }

        public DateTime Value
        {
            get => this.Model.Value;
            set
            {
                if (this.Model.Value != value)
                {
                    this.Model.Value = value;
                    this.NotifyPropertyChanged(nameof(this.Value));
                }
            }
        }

        public override string Label => this.Value.ToString("M/d/yyyy");
    }
}
