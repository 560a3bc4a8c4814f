/*
 * Wraps a clock-type range bound. The Value setter writes the string into the model only when it
 * differs and then raises a change, which FilterEditorViewModel turns into a Label refresh. Label
 * is the stored text unchanged.
 */
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class FilterRangeClockValueViewModel : FilterRangeValueViewModel
    {
        public FilterRangeClockValueViewModel(FilterRangeClockValue model)
        {
            this.Model = model;
        }

        public FilterRangeClockValue Model { get; }

        public string Value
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

        public override string Label => this.Value;
    }
}
