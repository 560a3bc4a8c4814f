using SportsDataInterface.Constants;
using SportsDataInterface.Domain.Extensions;
using SportsDataInterface.Domain.Resources.Reports;
using SportsDataInterface.Domain.SafeTimers;
using SportsDataInterface.Presentation.Common.Dispatcher;
using SportsDataInterface.Presentation.Common.Models;
using SportsDataInterface.Presentation.Common.ViewModels.Reports;
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Presentation.Common.EventMessages.LiveInserts;
using SportsDataInterface.Presentation.Common.ViewModels.LiveInserts;
using SportsDataInterface.Presentation.Common.EventMessages.Events;
using SportsDataInterface.Domain.Resources.Events;
using SportsDataInterface.Domain.Resources.LiveInserts;
using SportsDataInterface.Domain.Resources.Engines.LiveInserts;
using SportsDataInterface.Presentation.Common.Common;

namespace SportsDataInterface.Presentation.Common.Views.LiveInserts
{
    /// <summary>
    /// Interaction logic for LiveInsertListControl.xaml
    /// </summary>
    public partial class LiveInsertListControl : UserControl
    {
        /// <summary>
        /// Unlike the engine panels, it exposes no LiveInsertViewModel property and creates no view
        /// model. Its bindings use the DataContext inherited from its host or set in markup.
        /// </summary>
        public LiveInsertListControl()
        {
            InitializeComponent();
        }        
    }
}
