/*
 * Multi-binding converter that reports whether a category string equals the current one, giving
 * false for fewer than two values, non-strings or empty input; it works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SportsDataInterface.Presentation.Common.ViewModels.Configuration
{
	using Domain.Configuration;

	public class CategorySectionSelectedConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values == null || values.Length < 2)
			{
				return false;
			}

			// Example: ("Video", "Video") gives true, while ("", "") gives false because an empty
			// category never counts as selected.
			if (values[0] is string category && values[1] is string currentCategory)
			{
				return !string.IsNullOrEmpty(category) && category == currentCategory;
			}

			return false;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
