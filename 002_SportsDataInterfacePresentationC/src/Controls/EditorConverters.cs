using System;
using System.Globalization;
using System.Windows.Data;

using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;

namespace SportsDataInterface.Presentation.Common.Controls
{
    /// <summary>
    /// Makes the view control of a user element's type (UserElementTypeDef.ViewType) and hands it
    /// the element; null when the type has no view.
    /// </summary>
    public class UserElementViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not UserElement userElement)
                return null;

            Type viewType = PageServiceManager.Instance.GetUserElementTypeDef(userElement)?.ViewType;
            if (viewType == null)
                return null;

            object control = Activator.CreateInstance(viewType);
            viewType.GetProperty(nameof(UserElement)).SetValue(control, userElement);
            return control;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// Makes the page properties editor of a page context (PageContextInfo.PropertiesEditorType);
    /// it takes the page view model from its DataContext.
    /// </summary>
    public class PagePropertiesEditorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Type editorType = (value as PageContextViewModel)?.Context?.PropertiesEditorType;
            return editorType == null ? null : Activator.CreateInstance(editorType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// Makes the properties editor of a report's service (IReportService.PropertiesEditorType)
    /// around the report view model.
    /// </summary>
    public class ReportPropertiesEditorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not ReportViewModel report)
                return null;

            Type editorType = ReportServiceManager.Instance.GetReportService(report.Model)?.PropertiesEditorType;
            return editorType == null ? null : Activator.CreateInstance(editorType, report);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
