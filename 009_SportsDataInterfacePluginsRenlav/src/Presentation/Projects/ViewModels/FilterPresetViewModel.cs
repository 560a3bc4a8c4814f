/*
 * Builds a one-line summary of a saved filter preset once, in the constructor. Description does
 * not change afterward, so later edits to the model show only in a new instance, such as those
 * ReportEditorViewModel.LoadFilters creates. The wording follows FilterEditorViewModel.Label but
 * reads the preset model directly.
 */
using System.Linq;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class FilterPresetViewModel : BaseViewModel
    {
        public FilterPresetViewModel(FilterPreset model)
        {
            this.Model = model;

            this.Description = this.GetDescription();
        }

        public FilterPreset Model { get; }

        public string Description { get; }

        #region Private Methods

        private string GetDescription()
        {
            switch (this.Model.Type)
            {
                case FilterType.Includes:
                case FilterType.Excludes:
                    // A list preset with no values breaks out to the empty string, not the "-" the
                    // editor shows. Several labels are joined unless the join is over 30
                    // characters; four values with a long join whose first label is Boston give
                    // "Boston + 3 more".
                    if (this.Model.Values.Count > 0)
                    {
                        var firstLabel = this.Model.Values.First().Label;
                        var label = firstLabel;
                        if (this.Model.Values.Count > 1)
                        {
                            label = string.Join(", ", this.Model.Values.Select(x => x.Label));
                            if (label.Length > 30)
                            {
                                label = $"{firstLabel} + {this.Model.Values.Count - 1} more";
                            }
                        }

                        return label;
                    }
                    break;

                case FilterType.GameSequence:
                    switch (this.Model.GameSequenceDirection)
                    {
                        case FilterGameSequenceDirection.FirstXGames:
                            return $"First {this.Model.GameSequenceCount} Games";
                        case FilterGameSequenceDirection.LastXGames:
                            return $"Last {this.Model.GameSequenceCount} Games";
                    }
                    break;

                case FilterType.Range:
                    switch (this.Model.RangeOperator)
                    {
                        case FilterRangeOperator.Between:
                        case FilterRangeOperator.NotBetween:
                            // Bounds are compared by Label, so 10 and 10 give "10" while 10 and 20
                            // give "10 - 20".
                            if (this.Model.RangeValue1.Label != this.Model.RangeValue2.Label)
                            {
                                return this.Model.RangeValue1.Label + " - " + this.Model.RangeValue2.Label;
                            }

                            return this.Model.RangeValue1.Label;
                        case FilterRangeOperator.GreaterThan:
                            return "> " + this.Model.RangeValue1.Label;
                        case FilterRangeOperator.GreaterThanOrEqualTo:
                            return ">= " + this.Model.RangeValue1.Label;
                        case FilterRangeOperator.LessThan:
                            return "< " + this.Model.RangeValue1.Label;
                        case FilterRangeOperator.LessThanOrEqualTo:
                            return "<= " + this.Model.RangeValue1.Label;
                    }
                    break;
            }

            // Reached by SelectedGameDate presets and by any type, direction or operator without a
            // case above.
            return string.Empty;
        }

        #endregion
    }
}
