using System;
using System.Globalization;
using System.Windows.Data;

namespace SportsDataInterface.Presentation.Sports.Common.Domain
{
    /// <summary>
    /// Scales a court x coordinate (0 to 1 across the court) to a drawing width given as the
    /// converter parameter, for example 0.5 with 752 gives 376.
    /// </summary>
    public class XCoordinateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture) * System.Convert.ToDouble(parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Scales a court y coordinate (0 to 1 along the court's width) to a drawing height given as
    /// the converter parameter.
    /// </summary>
    public class YCoordinateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture) * System.Convert.ToDouble(parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
