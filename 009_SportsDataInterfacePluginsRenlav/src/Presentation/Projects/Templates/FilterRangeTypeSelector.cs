/*
 * Chooses the editing template for a filter range value from its view model type: integer, text,
 * date or clock. It defers to the default selector for any other item.
 */
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.Templates
{
	public class FilterRangeTypeSelector : DataTemplateSelector
    {
		public DataTemplate TextTemplate { get; set; }
		public DataTemplate DateTemplate { get; set; }
		public DataTemplate IntegerTemplate { get; set; }

		public DataTemplate ClockTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item is FilterRangeIntegerValueViewModel)
			{
				// The template properties are set from outside. A property left unset makes this
				// return null for that type.
				return this.IntegerTemplate;
			}

			if (item is FilterRangeTextValueViewModel)
			{
				return this.TextTemplate;
			}

			if(item is FilterRangeDateValueViewModel)
			{
				return this.DateTemplate;
			}


            if (item is FilterRangeClockValueViewModel)
            {
                return this.ClockTemplate;
            }

            // Other types, including null items, get the base selector's result.
            return base.SelectTemplate(item, container);
		}
	}
}
