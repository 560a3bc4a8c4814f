/*
 * Wraps a text range bound. Value writes through to the model only when it differs and then raises
 * a change, which FilterEditorViewModel turns into a Label refresh. Label is the text unchanged,
 * so the editor compares bounds by this string.
 */
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class FilterRangeTextValueViewModel : FilterRangeValueViewModel
    {
        public FilterRangeTextValueViewModel(FilterRangeTextValue model)
        {
            this.Model = model;
        }
        
        public FilterRangeTextValue Model { get; }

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
