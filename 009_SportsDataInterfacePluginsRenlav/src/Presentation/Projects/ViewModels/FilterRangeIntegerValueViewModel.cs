/*
 * Wraps an integer range bound. Minimum and Maximum are read-only pass-throughs from the model.
 * Value writes through only when it differs and then raises a change that the filter editor
 * listens to. Label is Value formatted with the current culture.
 */
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class FilterRangeIntegerValueViewModel : FilterRangeValueViewModel
    {
        public FilterRangeIntegerValueViewModel(FilterRangeIntegerValue model)
        {
            this.Model = model;
        }
        
        public FilterRangeIntegerValue Model { get; }

        public int Minimum => this.Model.Minimum;

        public int Maximum => this.Model.Maximum;

        public int Value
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

        public override string Label => this.Value.ToString();
    }
}
