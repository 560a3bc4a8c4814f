/*
 * Specializes ReportEditorViewModel only in the filter editor service it supplies; all property,
 * filter and command work stays in the base class.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.Commands;
using SportsDataInterface.Presentation.Common.ViewModels;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;
using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Dialogs;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.ReportServices;
using SportsDataInterface.Plugins.RenlavanReports.Services;
using SportsDataInterface.Plugins.RenlavanReports.Domain.Filters;

namespace SportsDataInterface.Plugins.RenlavanReports.Presentation.Projects.ViewModels
{
    public class MlbReportEditorViewModel : ReportEditorViewModel
    {
        public MlbReportEditorViewModel(ReportViewModel viewModel) : base(viewModel)
        {
        }

        /// <summary>
        /// A new MlbFilterEditorService is created on every read, so each EditFilters call works
        /// with a fresh instance.
        /// </summary>
        protected override IFilterEditorService FilterEditorService => new MlbFilterEditorService();
    }
}
